// The program's string table: the texts that src/VX2000.cs asks for by number.
static class StringResources
{
	/// <summary>
	/// Looks up the text for an id by exact match. Any id not listed, positive numbers included,
	/// answers null, so callers must handle null.
	/// </summary>
	public static string LoadString(int id)
	{
		switch (id)
		{
		// Several ids answer the same text, such as the two for "0", and one answers the empty
		// string.
		case -1040725304:
			return ".";
		case -1040725138:
			return "0";
		case -1040720216:
			return "0";
		case -1040720174:
			return "25";
		case -1040720164:
			return "33";
		case -1040720186:
			return "5";
		case -1040720144:
			return "75";
		case -1040720134:
			return "";
		case -1040720156:
			return "VX2000.Properties.Resources";
		// Each of Bitmap01 to Bitmap19 has exactly one id.
		case -1040723444:
			return "Bitmap01";
		case -1040720119:
			return "Bitmap02";
		case -1040720066:
			return "Bitmap03";
		case -1040720045:
			return "Bitmap04";
		case -1040724164:
			return "Bitmap05";
		case -1040720034:
			return "Bitmap06";
		case -1040720053:
			return "Bitmap07";
		case -1040720005:
			return "Bitmap08";
		case -1040720025:
			return "Bitmap09";
		case -1040719977:
			return "Bitmap10";
		case -1040719998:
			return "Bitmap11";
		case -1040719989:
			return "Bitmap12";
		case -1040719941:
			return "Bitmap13";
		case -1040719957:
			return "Bitmap14";
		case -1040719913:
			return "Bitmap15";
		case -1040724346:
			return "Bitmap16";
		case -1040719935:
			return "Bitmap17";
		case -1040721518:
			return "Bitmap18";
		case -1040719922:
			return "Bitmap19";
		default:
			return null;
		}
	}
}
