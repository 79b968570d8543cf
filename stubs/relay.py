#!/usr/bin/env python3
"""Stand-in for the relay board (EREL); not the device.

Listens on a port; answers each 3-byte command 0x45 MASK SECONDS and prints the contacts it
switched on and for how long.

  relay.py PORT
"""
import socket
import sys


def main():
    port = int(sys.argv[1])
    with socket.create_server(("0.0.0.0", port)) as server:
        print("listening on %d" % port, flush=True)
        while True:
            conn, _ = server.accept()
            with conn:
                while True:
                    cmd = conn.recv(3)
                    if len(cmd) < 3:
                        break
                    if cmd[0] == 0x45:
                        contacts = [str(i + 1) for i in range(8) if cmd[1] >> i & 1]
                        print("relay mask 0x%02x (contacts %s) on for %d s"
                              % (cmd[1], ",".join(contacts), cmd[2]), flush=True)
                    conn.sendall(cmd)


if __name__ == "__main__":
    main()
