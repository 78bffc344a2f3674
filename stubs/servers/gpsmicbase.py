#!/usr/bin/env python3
"""Stand-in for the GPS-Mic base station, a device that RadioOperator.exe reaches over TCP
(settings GpsMic/Host and GpsMic/Port).

It listens on 127.0.0.1:PORT (0: a free port; it prints "listening on 127.0.0.1:PORT") and sends
every connected program the reports it is given, the lines of --input as they are written to it
(followed like tail -f, once a program is connected): "UID METHOD [LAT LONG]" (METHOD as
GpsMicSerial.Enums.MethodType, e.g. Report, Panic, LowBatt), each as one line of XML (MicGpsReport with
a position, else MicMessage). Commands from the
program, lines "<!--!GETPOS;UID=X-->" and "<!--!RSTPANIC;UID=X-->", are printed (and appended to
--out); the base answers GETPOS with the last position it was given for X and RSTPANIC with a
RstPanic message for X (with that position, if any).
usage: gpsmicbase.py --port 8093 --input REPORTS [--out FILE]"""
import argparse, datetime, re, socket, threading, time
from xml.sax.saxutils import escape

a = argparse.ArgumentParser()
a.add_argument("--port", type=int, default=8093)
a.add_argument("--input", required=True)
a.add_argument("--out")
args = a.parse_args()

clients, positions, lock = [], {}, threading.Lock()


def message(uid, method, pos=None):
    kind = "Alarm" if method in ("Panic", "DANGER", "DANGER_SILENT") else "Position" if pos else "Status"
    root = "MicGpsReport" if pos else "MicMessage"
    body = "".join("<%s>%s</%s>" % (k, escape(str(v)), k) for k, v in (
        ("Method", method), ("Type", kind), ("UID", uid),
        ("Time", datetime.datetime.now().isoformat(timespec="seconds")),
        ("From", uid), ("To", "Basis"), ("ACK_Required", "false"), ("ToGroup", "false")))
    if pos:
        body += "<GPS><Lat>%s</Lat><Long>%s</Long></GPS>" % pos
    return ("<%s>%s</%s>\r\n" % (root, body, root)).encode("utf-8")


def send(data):
    with lock:
        for c in list(clients):
            try:
                c.sendall(data)
            except OSError:
                clients.remove(c)


def serve(conn):
    buf = b""
    while True:
        data = conn.recv(4096)
        if not data:
            break
        buf += data
        while b"\n" in buf:
            line, buf = buf.split(b"\n", 1)
            m = re.match(r"<!--!(\w+);UID=([^>]*?)-->", line.decode("utf-8", "replace").strip())
            if not m:
                continue
            cmd, uid = m.groups()
            print("%s UID=%s" % (cmd, uid), flush=True)
            if args.out:
                with open(args.out, "a") as f:
                    f.write("%s UID=%s\n" % (cmd, uid))
            if cmd == "GETPOS" and uid in positions:
                send(message(uid, "GetPos", positions[uid]))
            elif cmd == "RSTPANIC":
                send(message(uid, "RstPanic", positions.get(uid)))


def accept(server):
    while True:
        conn, _ = server.accept()
        with lock:
            clients.append(conn)
        threading.Thread(target=serve, args=(conn,), daemon=True).start()


server = socket.create_server(("127.0.0.1", args.port))
print("listening on 127.0.0.1:%d" % server.getsockname()[1], flush=True)
threading.Thread(target=accept, args=(server,), daemon=True).start()
open(args.input, "a").close()
with open(args.input) as reports:
    line = ""
    while True:
        line += reports.readline() if clients else ""
        if not line.endswith("\n"):
            time.sleep(0.05)
            continue
        part, line = line.split(), ""
        if len(part) >= 2:
            pos = (part[2], part[3]) if len(part) >= 4 else None
            if pos:
                positions[part[0]] = pos
            send(message(part[0], part[1], pos))
