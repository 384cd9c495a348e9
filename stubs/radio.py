#!/usr/bin/env python3
# Stand-in for the VX2000 radio on its programming cable, which these machines lack: a pseudo-terminal,
# linked at PORT, that serves the radio's side of the exchange, with the memory image kept in the clear in
# IMAGE (a missing file is an erased radio).  Usage: radio.py PORT IMAGE
import os, pty, sys, tty

SIZE = 250


def scramble(key, data):
    # The inverse of the program's Scrambler.Scramble: the same key stream, fed back with the byte put out.
    salt = key[1]
    previous = ((len(data) + 11) ^ (salt + 7)) & 255
    seed = (key[0] | key[2] << 8) + (previous << 3)
    out = bytearray()
    for i, byte in enumerate(data):
        if i % 2 == 0:
            seed = (seed * 214013 + 2531011) & 0xFFFFFFFF
            random = seed >> 16
        out.append((byte ^ salt ^ (previous + 3) ^ random) & 255)
        random >>= 8
        previous = out[-1]
    return bytes(out)


def receive(fd, count):
    data = b''
    while len(data) < count:
        data += os.read(fd, count - len(data))
    return data


def main(port, image):
    master, slave = pty.openpty()
    tty.setraw(slave)
    if os.path.lexists(port):
        os.remove(port)
    os.symlink(os.ttyname(slave), port)
    print('radio on', port, flush=True)
    while True:
        command = receive(master, 1)
        key = os.urandom(3)
        if command == b'R':
            memory = bytes(10) + b'\xff' * (SIZE - 10)
            if os.path.exists(image):
                with open(image, 'rb') as f:
                    memory = f.read()
            os.write(master, key + scramble(key, memory))
        elif command == b'W':
            os.write(master, key)
            memory = scramble(key, receive(master, SIZE))
            with open(image, 'wb') as f:
                f.write(memory)
            os.write(master, b'\x06')


if __name__ == '__main__':
    main(sys.argv[1], sys.argv[2])
