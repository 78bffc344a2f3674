#!/usr/bin/env python3
"""Stand-in for the decoder programs that feed RadioOperator over TCP on 127.0.0.1:
FMS32 / FMS32-Pro, Crusader, monitord, POC32, LARDIS and TetraControl (web socket).

Each client is greeted as the program greets (PageServer's connection test reads the greeting),
then gets the telegrams of --input, one line each, unchanged; what the client sends is printed.
  fms32, fms32pro  greeting "FMS32 Verbindung hergestellt"
  monitord         greeting "100;monitord 2.0svn READY"
  crusader, poc32  greeting "<KIND> bereit"
  lardis           no greeting
  tetracontrol     web socket on ws://HOST:PORT/live.json?user=U&pw=P; other credentials than
                   --user/--password are refused with 401; telegrams go out as text frames.
--greeting replaces the greeting (an empty one sends none).
With --password, monitord, crusader and poc32 send the telegrams only after the client's login line
(monitord "220:USER-HEX:PASSWORD-HEX:0004", answered "100" or "101:003"; crusader and poc32
"PASS:PASSWORD"); without it every client gets them at once.
usage: decoders.py --kind monitord --port 9333 [--input telegrams.txt] [--user U --password P]"""
import argparse, base64, hashlib, os, socket, struct, sys, threading, urllib.parse

GREETINGS = {
    "fms32": "FMS32 Verbindung hergestellt",
    "fms32pro": "FMS32-Pro Verbindung hergestellt",
    "monitord": "100;monitord 2.0svn READY",
    "crusader": "Crusader bereit",
    "poc32": "POC32 bereit",
    "lardis": "",
}

a = argparse.ArgumentParser()
a.add_argument("--kind", required=True, choices=sorted(list(GREETINGS) + ["tetracontrol"]))
a.add_argument("--port", type=int, required=True)
a.add_argument("--input", help="file with one telegram per line")
a.add_argument("--greeting")
a.add_argument("--user", default="")
a.add_argument("--password", default="")
args = a.parse_args()

telegrams = []
if args.input:
    with open(args.input, encoding="utf-8") as f:
        telegrams = [l.rstrip("\r\n") for l in f if l.strip()]
greeting = args.greeting if args.greeting is not None else GREETINGS.get(args.kind, "")


def log(msg):
    sys.stdout.write(msg + "\n")
    sys.stdout.flush()


def logged_in(conn):
    """Reads the login line the program sends and says whether it holds --user/--password."""
    line = b""
    while not line.endswith(b"\n"):
        part = conn.recv(1)
        if not part:
            raise EOFError
        line += part
    line = line.decode("latin-1").strip()
    log("login %s" % line)
    if args.kind == "monitord":
        p = line.split(":")
        ok = len(p) == 4 and p[0] == "220" and p[3] == "0004" and \
            bytes.fromhex(p[1]).decode("latin-1") == args.user and bytes.fromhex(p[2]).decode("latin-1") == args.password
        conn.sendall(b"100\r\n" if ok else b"101:003\r\n")
        return ok
    return line == "PASS:" + args.password


def serve_tcp(conn, peer):
    if args.password and args.kind in ("monitord", "crusader", "poc32") and not logged_in(conn):
        log("refused login from %s" % (peer,))
        telegrams_now = []
    else:
        telegrams_now = telegrams
    for t in telegrams_now:
        conn.sendall((t + "\r\n").encode("latin-1"))
        log("sent %s" % t)
    while True:
        data = conn.recv(4096)
        if not data:
            break
        log("received %r" % data)


def ws_frame(opcode, payload):
    n = len(payload)
    if n < 126:
        head = struct.pack("!BB", 0x80 | opcode, n)
    elif n < 65536:
        head = struct.pack("!BBH", 0x80 | opcode, 126, n)
    else:
        head = struct.pack("!BBQ", 0x80 | opcode, 127, n)
    return head + payload


def recv_exact(conn, n):
    buf = b""
    while len(buf) < n:
        part = conn.recv(n - len(buf))
        if not part:
            raise EOFError
        buf += part
    return buf


def serve_ws(conn, peer):
    req = b""
    while b"\r\n\r\n" not in req:
        part = conn.recv(4096)
        if not part:
            return
        req += part
    lines = req.split(b"\r\n\r\n")[0].decode("latin-1").split("\r\n")
    target = lines[0].split(" ")[1]
    headers = dict((k.strip().lower(), v.strip()) for k, v in (l.split(":", 1) for l in lines[1:] if ":" in l))
    u = urllib.parse.urlsplit(target)
    q = urllib.parse.parse_qs(u.query, keep_blank_values=True)
    user, pw = q.get("user", [""])[0], q.get("pw", [""])[0]
    log("websocket %s from %s" % (target, peer))
    if u.path != "/live.json" or "sec-websocket-key" not in headers:
        conn.sendall(b"HTTP/1.1 404 Not Found\r\nContent-Length: 0\r\n\r\n")
        return
    if (user, pw) != (args.user, args.password):
        log("refused user %r" % user)
        conn.sendall(b"HTTP/1.1 401 Unauthorized\r\nContent-Length: 0\r\n\r\n")
        return
    accept = base64.b64encode(hashlib.sha1((headers["sec-websocket-key"] +
                                            "258EAFA5-E914-47DA-95CA-C5AB0DC85B11").encode()).digest()).decode()
    conn.sendall(("HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nConnection: Upgrade\r\n"
                  "Sec-WebSocket-Accept: %s\r\n\r\n" % accept).encode())
    for t in telegrams:
        conn.sendall(ws_frame(1, t.encode("utf-8")))
        log("sent %s" % t)
    while True:
        b1, b2 = recv_exact(conn, 2)
        opcode, n = b1 & 0x0F, b2 & 0x7F
        if n == 126:
            n = struct.unpack("!H", recv_exact(conn, 2))[0]
        elif n == 127:
            n = struct.unpack("!Q", recv_exact(conn, 8))[0]
        mask = recv_exact(conn, 4) if b2 & 0x80 else b"\0\0\0\0"
        payload = bytes(c ^ mask[i % 4] for i, c in enumerate(recv_exact(conn, n)))
        if opcode == 8:
            conn.sendall(ws_frame(8, payload[:2]))
            log("closed by client")
            return
        if opcode == 9:
            conn.sendall(ws_frame(10, payload))
        elif opcode == 1:
            log("received %s" % payload.decode("utf-8", "replace"))


def handle(conn, peer):
    try:
        if args.kind == "tetracontrol":
            serve_ws(conn, peer)
        else:
            serve_tcp(conn, peer)
    except (OSError, EOFError):
        pass
    finally:
        conn.close()
        log("disconnected %s" % (peer,))


# PageServer's test reads the greeting with a 10 ms timeout: on a busy machine the stand-in
# answers in time only when it need not wait for the processor (possible for root only).
try:
    os.sched_setscheduler(0, os.SCHED_RR, os.sched_param(1))
except PermissionError:
    pass
srv = socket.socket(socket.AF_INET, socket.SOCK_STREAM)
srv.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
srv.bind(("127.0.0.1", args.port))
srv.listen(5)
log("%s listening on 127.0.0.1:%d" % (args.kind, srv.getsockname()[1]))
while True:
    c, p = srv.accept()
    if args.kind != "tetracontrol" and greeting:
        # Sent at once: PageServer's test reads the greeting with a 10 ms timeout.
        c.sendall((greeting + "\r\n").encode("latin-1"))
    log("connected %s" % (p,))
    threading.Thread(target=handle, args=(c, p), daemon=True).start()
