using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
public sealed class NumericTextBox : System.Windows.Forms.TextBox
{
	public NumericTextBox()
	{
	}
	protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
	{
		base.OnKeyPress(e);
		System.Globalization.NumberFormatInfo numberFormat = System.Globalization.CultureInfo.CurrentCulture.NumberFormat;
		string text = e.KeyChar.ToString();
		if (text.Substring(0, 1) == StringResources.LoadString(-1040725304) && this.SelectionStart == 3)
		{
			return;
		}
		if (char.IsDigit(text, 0))
		{
			return;
		}
		if (this.SelectionStart == 0 && text.Equals(numberFormat.NegativeSign))
		{
			return;
		}
		if (e.KeyChar == '\u0016' || e.KeyChar == '\u0003')
		{
			if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
			{
				return;
			}
		}
		if (e.KeyChar == '\b')
		{
			return;
		}
		e.Handled = true;
	}
	protected override void WndProc(ref System.Windows.Forms.Message m)
	{
		if (m.Msg == 770)
		{
			string text = System.Windows.Forms.Clipboard.GetText();
			if (string.IsNullOrEmpty(text))
			{
				return;
			}
			if (text.IndexOf('+') >= 0 && this.SelectionStart != 0)
			{
				return;
			}
			int value;
			if (!int.TryParse(text, out value))
			{
				return;
			}
			if (value < 0 && this.SelectionStart != 0)
			{
				return;
			}
		}
		base.WndProc(ref m);
	}
}
public sealed class ConfigValue
{
	private int number;
	private string text;
	public ConfigValue()
	{
	}
	public int Number()
	{
		return this.number;
	}
	public void Number(int value)
	{
		this.number = value;
	}
	public string Text()
	{
		return this.text;
	}
	public void Text(string value)
	{
		this.text = value;
	}
}
sealed class ChannelMemory
{
	public byte[] payload;
	public Band band;
	private int channel;
	public bool isValid;
	private bool outOfRange;
	private int phase;
	private int status;
	private int enabled;
	private int kind;
	private int secondValue;
	private int firstValue;
	private int locked;
	private int beep;
	private int inverted;
	private int mode;
	private int shift;
	private double transmitFrequency;
	private string transmitFrequencyText;
	private double receiveFrequency;
	private string receiveFrequencyText;
	private double offset;
	private string offsetText;
	private double decodedValue;
	public ChannelMemory()
	{
		this.payload = new byte[15];
		this.Kind(0);
		this.SecondValue(0);
		this.FirstValue(0);
		this.isValid = false;
	}
	public int Channel()
	{
		return this.channel;
	}
	public void Channel(int value)
	{
		this.channel = value;
	}
	public bool OutOfRange()
	{
		return this.outOfRange;
	}
	public void OutOfRange(bool value)
	{
		this.outOfRange = value;
	}
	public int Phase()
	{
		return this.phase;
	}
	public void Phase(int value)
	{
		this.phase = value;
	}
	public int Status()
	{
		return this.status;
	}
	public void Status(int value)
	{
		this.status = value;
	}
	public int Enabled()
	{
		return this.enabled;
	}
	public void Enabled(int value)
	{
		this.enabled = value;
	}
	public int Kind()
	{
		return this.kind;
	}
	public void Kind(int value)
	{
		this.kind = value;
	}
	public int SecondValue()
	{
		return this.secondValue;
	}
	public void SecondValue(int value)
	{
		this.secondValue = value;
	}
	public int FirstValue()
	{
		return this.firstValue;
	}
	public void FirstValue(int value)
	{
		this.firstValue = value;
	}
	public int Locked()
	{
		return this.locked;
	}
	public void Locked(int value)
	{
		this.locked = value;
	}
	public int Beep()
	{
		return this.beep;
	}
	public void Beep(int value)
	{
		this.beep = value;
	}
	public int Inverted()
	{
		return this.inverted;
	}
	public void Inverted(int value)
	{
		this.inverted = value;
	}
	public int Mode()
	{
		return this.mode;
	}
	public void Mode(int value)
	{
		this.mode = value;
	}
	public int Shift()
	{
		return this.shift;
	}
	public void Shift(int value)
	{
		this.shift = value;
	}
	public double TransmitFrequency()
	{
		return this.transmitFrequency;
	}
	public void TransmitFrequency(double value)
	{
		this.transmitFrequency = value;
	}
	public string TransmitFrequencyText()
	{
		return this.transmitFrequencyText;
	}
	public void TransmitFrequencyText(string value)
	{
		this.transmitFrequencyText = value;
	}
	public double ReceiveFrequency()
	{
		return this.receiveFrequency;
	}
	public void ReceiveFrequency(double value)
	{
		this.receiveFrequency = value;
	}
	public string ReceiveFrequencyText()
	{
		return this.receiveFrequencyText;
	}
	public void ReceiveFrequencyText(string value)
	{
		this.receiveFrequencyText = value;
	}
	public double Offset()
	{
		return this.offset;
	}
	public void Offset(double value)
	{
		this.offset = value;
	}
	public string OffsetText()
	{
		return this.offsetText;
	}
	public void OffsetText(string value)
	{
		this.offsetText = value;
	}
	public void Parse()
	{
		byte b = this.payload[0];
		this.isValid = ((this.payload[0] & 128) == 0);
		this.Enabled(b & 1);
		this.Locked((b & 2) >> 1);
		this.Mode((b & 12) >> 2);
		this.Beep((b & 16) >> 4);
		this.Inverted((b & 32) >> 5);
		this.ReceiveFrequencyText(this.DecodeBcd(6));
		this.ReceiveFrequency(this.decodedValue);
		if (this.ReceiveFrequency() < this.band.MinLimit() || this.ReceiveFrequency() > this.band.MaxLimit())
		{
			this.ReceiveFrequencyText(this.band.Reference().ToString());
			this.OutOfRange(true);
		}
		this.TransmitFrequencyText(this.DecodeBcd(9));
		this.TransmitFrequency(this.decodedValue);
		if (this.TransmitFrequency() < this.band.MinLimit() || this.TransmitFrequency() > this.band.MaxLimit())
		{
			this.TransmitFrequencyText(this.band.Reference().ToString());
			this.OutOfRange(true);
		}
		if (this.ReceiveFrequency() > this.TransmitFrequency())
		{
			this.Shift(1);
			this.Offset(this.ReceiveFrequency() - this.TransmitFrequency());
			this.OffsetText(Math.Round(this.Offset(), 1).ToString());
		}
		else if (this.TransmitFrequency() > this.ReceiveFrequency())
		{
			this.Shift(2);
			this.Offset(this.TransmitFrequency() - this.ReceiveFrequency());
			this.OffsetText(Math.Round(this.Offset(), 1).ToString());
		}
		else
		{
			this.Shift(0);
			this.OffsetText(StringResources.LoadString(-1040725138));
			this.Offset(0.0);
		}
		this.DetermineStatus();
		this.Kind(0);
		this.FirstValue(0);
		this.SecondValue(0);
		if (this.payload[2] == 0 && this.payload[5] == 0)
		{
			return;
		}
		if (this.payload[2] > 0)
		{
			this.Kind(((this.payload[2] & 128) >> 7) + 1);
			this.FirstValue(this.payload[2] & 127);
		}
		if (this.payload[5] > 0)
		{
			this.Kind(((this.payload[5] & 128) >> 7) + 1);
			this.SecondValue(this.payload[5] & 127);
		}
		if (this.SecondValue() == 0 && this.FirstValue() == 0)
		{
			this.Kind(0);
		}
	}
	public void DetermineStatus()
	{
		if (this.payload[12] == this.Channel())
		{
			this.Status(1);
			return;
		}
		if (this.payload[13] == this.Channel())
		{
			this.Status(2);
			return;
		}
		this.Status(-1);
	}
	public void PackFlags()
	{
		byte b = 0;
		b |= (byte)this.Enabled();
		b |= (byte)(this.Locked() << 1);
		b |= (byte)(this.Mode() << 2);
		b |= (byte)(this.Beep() << 4);
		b |= (byte)(this.Inverted() << 5);
		this.payload[0] = b;
	}
	public void PackValues()
	{
		switch (this.Kind())
		{
		default:
			return;
		case 0:
			this.payload[2] = 0;
			this.payload[5] = 0;
			return;
		case 1:
		{
			int value;
			if (this.FirstValue() == -1)
			{
				value = 0;
			}
			else
			{
				value = (byte)this.FirstValue();
			}
			this.payload[2] &= 128;
			this.payload[2] |= (byte)value;
			if (this.SecondValue() == -1)
			{
				value = 0;
			}
			else
			{
				value = (byte)this.SecondValue();
			}
			this.payload[5] &= 128;
			this.payload[5] |= (byte)value;
			return;
		}
		case 2:
		{
			int value;
			if (this.FirstValue() == -1)
			{
				value = 0;
			}
			else
			{
				value = (byte)this.FirstValue();
			}
			this.payload[2] &= 128;
			this.payload[2] |= (byte)value;
			if (this.SecondValue() == -1)
			{
				value = 0;
			}
			else
			{
				value = (byte)this.SecondValue();
			}
			this.payload[5] &= 128;
			this.payload[5] += (byte)value;
			return;
		}
		}
	}
	private string DecodeBcd(int index)
	{
		string text = string.Empty;
		int digit = (this.payload[index] & 240) >> 4;
		text += ((char)(digit + 48)).ToString();
		digit = (this.payload[index] & 15);
		text += ((char)(digit + 48)).ToString();
		digit = (this.payload[index + 1] & 240) >> 4;
		text = text + ((char)(digit + 48)).ToString() + StringResources.LoadString(-1040725304);
		digit = (this.payload[index + 1] & 15);
		text += ((char)(digit + 48)).ToString();
		digit = (this.payload[index + 2] & 240) >> 4;
		text += ((char)(digit + 48)).ToString();
		digit = (this.payload[index + 2] & 15);
		if (digit == 0)
		{
			text += StringResources.LoadString(-1040720216);
		}
		else if (2 == digit)
		{
			text += StringResources.LoadString(-1040720174);
		}
		else if (3 == digit)
		{
			text += StringResources.LoadString(-1040720164);
		}
		else if (5 == digit)
		{
			text += StringResources.LoadString(-1040720186);
		}
		else if (7 == digit)
		{
			text += StringResources.LoadString(-1040720144);
		}
		else
		{
			text += StringResources.LoadString(-1040720134);
		}
		this.decodedValue = Convert.ToDouble(text);
		return text;
	}
	// The inverse of DecodeBcd: five BCD digits of the value in 10 kHz steps, then the nibble whose suffix
	// gives the rest below 10 kHz, in 100 Hz (a rest that no suffix gives takes nibble 1, whose suffix is empty).
	public void EncodeBcd(int index, double value)
	{
		int steps = (int)Math.Round(value * 10000.0);
		int digits = steps / 100;
		int nibble = Array.IndexOf(new int[] { 0, -1, 25, 33, -1, 50, -1, 75 }, steps % 100);
		if (nibble < 0)
		{
			nibble = 1;
		}
		this.payload[index] = (byte)((digits / 10000 << 4) | (digits / 1000 % 10));
		this.payload[index + 1] = (byte)((digits / 100 % 10 << 4) | (digits / 10 % 10));
		this.payload[index + 2] = (byte)((digits % 10 << 4) | nibble);
	}
	public void Reset()
	{
		this.isValid = false;
		this.ReceiveFrequency(145.5);
		this.TransmitFrequency(145.5);
		this.Offset(0.0);
		this.Kind(0);
		this.SecondValue(0);
		this.FirstValue(0);
		this.Locked(1);
		this.Mode(0);
		this.Status(0);
		this.Inverted(0);
		this.Beep(0);
		this.Shift(0);
		this.Status(0);
	}
}
static class Program
{
	[STAThread]
	private static void Main()
	{
		System.Windows.Forms.Application.EnableVisualStyles();
		System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
		System.Windows.Forms.Application.Run(new MainForm());
	}
}
[System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
[DebuggerNonUserCode]
sealed class ImageResources
{
	private static System.Resources.ResourceManager resourceManager;
	private static CultureInfo resourceCulture;
	internal ImageResources()
	{
	}
	internal static System.Resources.ResourceManager ResourceManager()
	{
		if (object.ReferenceEquals(ImageResources.resourceManager, null))
		{
			System.Resources.ResourceManager manager = new System.Resources.ResourceManager(StringResources.LoadString(-1040720156), typeof(ImageResources).Assembly);
			ImageResources.resourceManager = manager;
		}
		return ImageResources.resourceManager;
	}
	internal static CultureInfo Culture()
	{
		return ImageResources.resourceCulture;
	}
	internal static void Culture(CultureInfo value)
	{
		ImageResources.resourceCulture = value;
	}
	internal static System.Drawing.Bitmap LoadBitmap01()
	{
		return (System.Drawing.Bitmap)ImageResources.ResourceManager().GetObject(StringResources.LoadString(-1040723444), ImageResources.resourceCulture);
	}
	internal static System.Drawing.Bitmap LoadBitmap02()
	{
		return (System.Drawing.Bitmap)ImageResources.ResourceManager().GetObject(StringResources.LoadString(-1040720119), ImageResources.resourceCulture);
	}
	internal static System.Drawing.Bitmap LoadBitmap03()
	{
		return (System.Drawing.Bitmap)ImageResources.ResourceManager().GetObject(StringResources.LoadString(-1040720066), ImageResources.resourceCulture);
	}
	internal static System.Drawing.Bitmap LoadBitmap04()
	{
		return (System.Drawing.Bitmap)ImageResources.ResourceManager().GetObject(StringResources.LoadString(-1040720045), ImageResources.resourceCulture);
	}
	internal static System.Drawing.Bitmap LoadBitmap05()
	{
		return (System.Drawing.Bitmap)ImageResources.ResourceManager().GetObject(StringResources.LoadString(-1040724164), ImageResources.resourceCulture);
	}
	internal static System.Drawing.Bitmap LoadBitmap06()
	{
		return (System.Drawing.Bitmap)ImageResources.ResourceManager().GetObject(StringResources.LoadString(-1040720034), ImageResources.resourceCulture);
	}
	internal static System.Drawing.Bitmap LoadBitmap07()
	{
		return (System.Drawing.Bitmap)ImageResources.ResourceManager().GetObject(StringResources.LoadString(-1040720053), ImageResources.resourceCulture);
	}
	internal static System.Drawing.Bitmap LoadBitmap08()
	{
		return (System.Drawing.Bitmap)ImageResources.ResourceManager().GetObject(StringResources.LoadString(-1040720005), ImageResources.resourceCulture);
	}
	internal static System.Drawing.Bitmap LoadBitmap09()
	{
		return (System.Drawing.Bitmap)ImageResources.ResourceManager().GetObject(StringResources.LoadString(-1040720025), ImageResources.resourceCulture);
	}
	internal static System.Drawing.Bitmap LoadBitmap10()
	{
		return (System.Drawing.Bitmap)ImageResources.ResourceManager().GetObject(StringResources.LoadString(-1040719977), ImageResources.resourceCulture);
	}
	internal static System.Drawing.Bitmap LoadBitmap11()
	{
		return (System.Drawing.Bitmap)ImageResources.ResourceManager().GetObject(StringResources.LoadString(-1040719998), ImageResources.resourceCulture);
	}
	internal static System.Drawing.Bitmap LoadBitmap12()
	{
		return (System.Drawing.Bitmap)ImageResources.ResourceManager().GetObject(StringResources.LoadString(-1040719989), ImageResources.resourceCulture);
	}
	internal static System.Drawing.Bitmap LoadBitmap13()
	{
		return (System.Drawing.Bitmap)ImageResources.ResourceManager().GetObject(StringResources.LoadString(-1040719941), ImageResources.resourceCulture);
	}
	internal static System.Drawing.Bitmap LoadBitmap14()
	{
		return (System.Drawing.Bitmap)ImageResources.ResourceManager().GetObject(StringResources.LoadString(-1040719957), ImageResources.resourceCulture);
	}
	internal static System.Drawing.Bitmap LoadBitmap15()
	{
		return (System.Drawing.Bitmap)ImageResources.ResourceManager().GetObject(StringResources.LoadString(-1040719913), ImageResources.resourceCulture);
	}
	internal static System.Drawing.Bitmap LoadBitmap16()
	{
		return (System.Drawing.Bitmap)ImageResources.ResourceManager().GetObject(StringResources.LoadString(-1040724346), ImageResources.resourceCulture);
	}
	internal static System.Drawing.Bitmap LoadBitmap17()
	{
		return (System.Drawing.Bitmap)ImageResources.ResourceManager().GetObject(StringResources.LoadString(-1040719935), ImageResources.resourceCulture);
	}
	internal static System.Drawing.Bitmap LoadBitmap18()
	{
		return (System.Drawing.Bitmap)ImageResources.ResourceManager().GetObject(StringResources.LoadString(-1040721518), ImageResources.resourceCulture);
	}
	internal static System.Drawing.Bitmap LoadBitmap19()
	{
		return (System.Drawing.Bitmap)ImageResources.ResourceManager().GetObject(StringResources.LoadString(-1040719922), ImageResources.resourceCulture);
	}
}
sealed class Band
{
	private int index;
	private int deviceAddress;
	private double gain;
	private double minLimit;
	private double maxLimit;
	private double reference;
	private double offset;
	private double scale;
	private double tolerance;
	private double coefficient;
	private double bias;
	private double threshold;
	private string label;
	private string description;
	public Band()
	{
		this.Index(0);
		this.DeviceAddress(102);
	}
	public int Index()
	{
		return this.index;
	}
	public void Index(int value)
	{
		this.index = value;
	}
	public int DeviceAddress()
	{
		return this.deviceAddress;
	}
	public void DeviceAddress(int value)
	{
		this.deviceAddress = value;
	}
	public double Gain()
	{
		return this.gain;
	}
	public void Gain(double value)
	{
		this.gain = value;
	}
	public double MinLimit()
	{
		return this.minLimit;
	}
	public void MinLimit(double value)
	{
		this.minLimit = value;
	}
	public double MaxLimit()
	{
		return this.maxLimit;
	}
	public void MaxLimit(double value)
	{
		this.maxLimit = value;
	}
	public double Reference()
	{
		return this.reference;
	}
	public void Reference(double value)
	{
		this.reference = value;
	}
	public double Offset()
	{
		return this.offset;
	}
	public void Offset(double value)
	{
		this.offset = value;
	}
	public double Scale()
	{
		return this.scale;
	}
	public void Scale(double value)
	{
		this.scale = value;
	}
	public double Tolerance()
	{
		return this.tolerance;
	}
	public void Tolerance(double value)
	{
		this.tolerance = value;
	}
	public double Coefficient()
	{
		return this.coefficient;
	}
	public void Coefficient(double value)
	{
		this.coefficient = value;
	}
	public double Bias()
	{
		return this.bias;
	}
	public void Bias(double value)
	{
		this.bias = value;
	}
	public double Threshold()
	{
		return this.threshold;
	}
	public void Threshold(double value)
	{
		this.threshold = value;
	}
	public string Label()
	{
		return this.label;
	}
	public void Label(string value)
	{
		this.label = value;
	}
	public string Description()
	{
		return this.description;
	}
	public void Description(string value)
	{
		this.description = value;
	}
}
sealed class StatusRecord
{
	public byte[] bytes;
	private int flag2;
	private int flag3;
	private int flag4;
	private int level;
	private int count;
	private int flag0;
	private int type;
	private int enabled;
	private int flag1;
	private int flag5;
	private int flag6;
	private int flag7;
	private int value1;
	private int value2;
	private string name;
	private string code;
	private string note;
	private bool isSpecial;
	public StatusRecord()
	{
		this.bytes = new byte[10];
	}
	public int Flag2()
	{
		return this.flag2;
	}
	public void Flag2(int value)
	{
		this.flag2 = value;
	}
	public int Flag3()
	{
		return this.flag3;
	}
	public void Flag3(int value)
	{
		this.flag3 = value;
	}
	public int Flag4()
	{
		return this.flag4;
	}
	public void Flag4(int value)
	{
		this.flag4 = value;
	}
	public int Level()
	{
		return this.level;
	}
	public void Level(int value)
	{
		this.level = value;
	}
	public int Count()
	{
		return this.count;
	}
	public void Count(int value)
	{
		this.count = value;
	}
	public int Flag0()
	{
		return this.flag0;
	}
	public void Flag0(int value)
	{
		this.flag0 = value;
	}
	public int Type()
	{
		return this.type;
	}
	public void Type(int value)
	{
		this.type = value;
	}
	public int Enabled()
	{
		return this.enabled;
	}
	public void Enabled(int value)
	{
		this.enabled = value;
	}
	public int Flag1()
	{
		return this.flag1;
	}
	public void Flag1(int value)
	{
		this.flag1 = value;
	}
	public int Flag5()
	{
		return this.flag5;
	}
	public void Flag5(int value)
	{
		this.flag5 = value;
	}
	public int Flag6()
	{
		return this.flag6;
	}
	public void Flag6(int value)
	{
		this.flag6 = value;
	}
	public int Flag7()
	{
		return this.flag7;
	}
	public void Flag7(int value)
	{
		this.flag7 = value;
	}
	public int Value1()
	{
		return this.value1;
	}
	public void Value1(int value)
	{
		this.value1 = value;
	}
	public int Value2()
	{
		return this.value2;
	}
	public void Value2(int value)
	{
		this.value2 = value;
	}
	public string Name()
	{
		return this.name;
	}
	public void Name(string value)
	{
		this.name = value;
	}
	public string Code()
	{
		return this.code;
	}
	public void Code(string value)
	{
		this.code = value;
	}
	public string Note()
	{
		return this.note;
	}
	public void Note(string value)
	{
		this.note = value;
	}
	public bool IsSpecial()
	{
		return this.isSpecial;
	}
	public void IsSpecial(bool value)
	{
		this.isSpecial = value;
	}
	public void Parse()
	{
		byte b = this.bytes[5];
		this.Flag0(b & 1);
		this.Flag1((b & 2) >> 1);
		this.Flag2((b & 4) >> 2);
		this.Flag3((b & 8) >> 3);
		this.Flag4((b & 16) >> 4);
		this.Flag5((b & 32) >> 5);
		this.Flag6((b & 64) >> 6);
		this.Flag7((b & 128) >> 7);
		b = this.bytes[6];
		int count = b & 15;
		if (count > 0)
		{
			count /= 4;
		}
		this.Count(count);
		this.Level((b & 240) >> 4);
		b = this.bytes[7];
		this.Enabled((b & 8) >> 3);
		this.Type((b & 192) >> 6);
		this.Value1(this.bytes[8] & 63);
		this.Value2(this.bytes[9] & 63);
	}
	public void Pack()
	{
		byte b = 0;
		b |= (byte)this.Flag0();
		b |= (byte)(this.Flag1() << 1);
		b |= (byte)(this.Flag2() << 2);
		b |= (byte)(this.Flag3() << 3);
		b |= (byte)(this.Flag4() << 4);
		b |= (byte)(this.Flag5() << 5);
		b |= (byte)(this.Flag6() << 6);
		b |= (byte)(this.Flag7() << 7);
		this.bytes[5] = b;
		b = 0;
		if (this.Count() > 0)
		{
			this.Count(this.Count() * 4);
		}
		b |= (byte)this.Count();
		b |= (byte)(this.Level() << 4);
		this.bytes[6] = b;
		b = 0;
		b |= (byte)(this.Enabled() << 3);
		b |= (byte)(this.Type() << 6);
		this.bytes[7] = b;
	}
}
static class Scrambler
{
	public static byte[] Scramble(byte[] key, byte[] data)
	{
		int length = data.Length;
		int salt = key[1];
		byte previous = (byte)(length + 11 ^ salt + 7);
		uint seed = (uint)((key[0] | (key[2] << 8)) + (previous << 3));
		ushort random = 0;
		for (int i = 0; i < length; i++)
		{
			if ((i & 1) == 0)
			{
				seed = seed * 214013U + 2531011U;
				random = (ushort)(seed >> 16);
			}
			byte mask = (byte)random;
			random = (ushort)(random >> 8);
			byte current = data[i];
			data[i] = (byte)(current ^ salt ^ previous + 3 ^ mask);
			previous = current;
		}
		return data;
	}
}
