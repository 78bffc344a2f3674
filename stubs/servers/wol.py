#!/usr/bin/env python3
"""Stand-in for the computer that Wake-on-LAN wakes (action "Wake on LAN", Utilities.WOL).

Run it as root inside a network namespace the run made itself (ip netns exec NAME ...), never on the
machine's own network. Reads every frame arriving on --iface, as a network card waiting to be woken does,
and appends each magic packet (6 x FF, then one MAC address 16 times) found in a frame to --out as one
JSON line {"mac": "aa:bb:cc:dd:ee:ff", "dst": IPv4 destination, "port": UDP destination port}.
--out is created (empty) once it listens.
usage: wol.py --iface w1 --out wol.jsonl"""
import argparse, json, re, socket

a = argparse.ArgumentParser()
a.add_argument("--iface", required=True)
a.add_argument("--out", required=True)
args = a.parse_args()

s = socket.socket(socket.AF_PACKET, socket.SOCK_RAW, socket.ntohs(3))  # ETH_P_ALL
s.bind((args.iface, 0))
open(args.out, "a").close()
while True:
    frame = s.recv(65535)
    m = re.search(rb"\xff{6}(.{6})\1{15}", frame, re.S)
    if not m:
        continue
    rec = {"mac": ":".join("%02x" % b for b in m.group(1)), "dst": None, "port": None}
    if frame[12:14] == b"\x08\x00" and frame[23] == 17:  # IPv4, UDP
        ihl = (frame[14] & 15) * 4
        rec["dst"] = socket.inet_ntoa(frame[30:34])
        rec["port"] = int.from_bytes(frame[14 + ihl + 2:14 + ihl + 4], "big")
    with open(args.out, "a") as f:
        f.write(json.dumps(rec) + "\n")
    print(json.dumps(rec), flush=True)
