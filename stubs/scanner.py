#!/usr/bin/env python3
"""Stand-in for an EFIS321/EFIS121 networked fingerprint scanner; not the device.

Serves one 256 x 300 greyscale PGM (P5) image by the scanner's protocol:
F -> finger present (0x00) or not (0x01); I, D x 75 (1024 bytes each), S -> one capture; LED commands
0x58 ... are printed and answered. Each D block goes out in two TCP segments, as a network may
deliver it. The finger lies on the sensor until one capture of it is complete;
after that captures are white and F answers 0x01.

  scanner.py IMAGE.pgm --connect HOST:PORT   dial the program's scanner server
  scanner.py IMAGE.pgm --listen PORT         wait for the SDK to open it by address (enrolment)
"""
import argparse
import socket
import time

W, H = 256, 300
LEDS = {0x08: "green off", 0x0A: "red off", 0x0F: "green", 0x10: "red"}


def read_pgm(path):
    with open(path, "rb") as f:
        data = f.read()
    fields = data.split(maxsplit=4)
    if fields[0] != b"P5" or (int(fields[1]), int(fields[2])) != (W, H):
        raise SystemExit("%s: need a %d x %d P5 image" % (path, W, H))
    return data[len(data) - W * H:]


class Sensor:
    def __init__(self, image):
        self.image = image
        self.finger = True
        self.chunk = 0

    def serve(self, conn):
        conn.setsockopt(socket.IPPROTO_TCP, socket.TCP_NODELAY, 1)
        while True:
            cmd = conn.recv(1)
            if not cmd:
                return
            if cmd == b"F":
                conn.sendall(b"\x00" if self.finger else b"\x01")
            elif cmd == b"I":
                self.chunk = 0
                conn.sendall(b"\x00")
            elif cmd == b"D":
                image = self.image if self.finger else b"\xff" * (W * H)
                block = image[self.chunk * 1024:(self.chunk + 1) * 1024]
                conn.sendall(block[:512])
                time.sleep(0.002)
                conn.sendall(block[512:])
                self.chunk += 1
                if self.chunk == W * H // 1024:
                    self.finger = False
            elif cmd == b"S":
                conn.sendall(b"\x00")
            elif cmd == b"\x58":
                led = conn.recv(1)[0]
                answer = b"\x58" + bytes([led])
                if led in (0x0F, 0x10):
                    answer += conn.recv(1)
                    print("LED %s for %d s" % (LEDS[led], answer[2]), flush=True)
                else:
                    print("LED %s" % LEDS.get(led, hex(led)), flush=True)
                conn.sendall(answer)


def main():
    parser = argparse.ArgumentParser()
    parser.add_argument("image")
    mode = parser.add_mutually_exclusive_group(required=True)
    mode.add_argument("--connect", metavar="HOST:PORT")
    mode.add_argument("--listen", type=int, metavar="PORT")
    args = parser.parse_args()
    sensor = Sensor(read_pgm(args.image))
    if args.connect:
        host, port = args.connect.rsplit(":", 1)
        with socket.create_connection((host, int(port))) as conn:
            sensor.serve(conn)
        return
    with socket.create_server(("0.0.0.0", args.listen)) as server:
        print("listening on %d" % args.listen, flush=True)
        while True:
            conn, _ = server.accept()
            with conn:
                sensor.serve(conn)


if __name__ == "__main__":
    main()
