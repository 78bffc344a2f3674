#!/usr/bin/env python3
"""Stand-in for an SMTP server (the mail action of the rules and the weather warnings).

Speaks enough SMTP for System.Net.Mail: EHLO/HELO, AUTH PLAIN/LOGIN, MAIL FROM, RCPT TO, DATA, RSET,
NOOP, QUIT. With --account USER:PASSWORD a login is required and checked (535 on wrong credentials);
without, any login is taken. A receiver without '@' gets 550. Each mail received is appended to --out
as one JSON line {"user", "from", "to": [...], "subject", "body" (decoded), "data" (as sent)} and printed.
usage: smtp.py --port 2525 --out mails.jsonl [--account user:secret]"""
import argparse, base64, email, email.policy, json, socketserver, sys, threading

a = argparse.ArgumentParser()
a.add_argument("--port", type=int, default=2525)
a.add_argument("--out", required=True)
a.add_argument("--account", action="append", default=[])
args = a.parse_args()
accounts = dict(acc.split(":", 1) for acc in args.account)
lock = threading.Lock()


class H(socketserver.StreamRequestHandler):
    def send(self, line):
        self.wfile.write((line + "\r\n").encode())

    def readline(self):
        line = self.rfile.readline()
        if not line:
            raise EOFError
        return line.decode("utf-8", "replace").rstrip("\r\n")

    def login(self, user, pw):
        if accounts and accounts.get(user) != pw:
            self.send("535 5.7.8 Authentication credentials invalid")
            return None
        self.send("235 2.7.0 Authentication successful")
        return user

    def handle(self):
        user, sender, rcpts = None, None, []
        self.send("220 localhost ESMTP stand-in")
        try:
            while True:
                line = self.readline()
                cmd = line[:4].upper()
                if cmd in ("EHLO", "HELO"):
                    if cmd == "EHLO":
                        self.send("250-localhost")
                        self.send("250 AUTH PLAIN LOGIN")
                    else:
                        self.send("250 localhost")
                elif cmd == "AUTH":
                    parts = line.split()
                    mech = parts[1].upper() if len(parts) > 1 else ""
                    if mech == "PLAIN":
                        if len(parts) > 2:
                            data = parts[2]
                        else:
                            self.send("334 ")
                            data = self.readline()
                        _, u, p = base64.b64decode(data).decode("utf-8").split("\0")
                        user = self.login(u, p)
                    elif mech == "LOGIN":
                        if len(parts) > 2:
                            u = base64.b64decode(parts[2]).decode("utf-8")
                        else:
                            self.send("334 VXNlcm5hbWU6")
                            u = base64.b64decode(self.readline()).decode("utf-8")
                        self.send("334 UGFzc3dvcmQ6")
                        p = base64.b64decode(self.readline()).decode("utf-8")
                        user = self.login(u, p)
                    else:
                        self.send("504 5.5.4 Unrecognized authentication type")
                elif cmd == "MAIL":
                    if accounts and user is None:
                        self.send("530 5.7.0 Authentication required")
                        continue
                    sender = line.split(":", 1)[1].strip().strip("<>")
                    rcpts = []
                    self.send("250 2.1.0 Ok")
                elif cmd == "RCPT":
                    r = line.split(":", 1)[1].strip().strip("<>")
                    if "@" not in r:
                        self.send("550 5.1.1 <%s>: Recipient address rejected" % r)
                        continue
                    rcpts.append(r)
                    self.send("250 2.1.5 Ok")
                elif cmd == "DATA":
                    if sender is None or not rcpts:
                        self.send("503 5.5.1 Bad sequence of commands")
                        continue
                    self.send("354 End data with <CR><LF>.<CR><LF>")
                    lines = []
                    while True:
                        l = self.readline()
                        if l == ".":
                            break
                        lines.append(l[1:] if l.startswith("..") else l)
                    data = "\r\n".join(lines)
                    msg = email.message_from_string(data, policy=email.policy.default)
                    part = msg.get_body(("plain", "html")) or msg
                    rec = {"user": user, "from": sender, "to": rcpts, "subject": str(msg.get("Subject", "")),
                           "body": part.get_content().rstrip("\r\n") if not part.is_multipart() else "", "data": data}
                    with lock:
                        with open(args.out, "a", encoding="utf-8") as f:
                            f.write(json.dumps(rec, ensure_ascii=False) + "\n")
                    print("mail", json.dumps(rec, ensure_ascii=False), flush=True)
                    sender, rcpts = None, []
                    self.send("250 2.0.0 Ok: queued")
                elif cmd == "RSET":
                    sender, rcpts = None, []
                    self.send("250 2.0.0 Ok")
                elif cmd == "NOOP":
                    self.send("250 2.0.0 Ok")
                elif cmd == "QUIT":
                    self.send("221 2.0.0 Bye")
                    return
                else:
                    self.send("502 5.5.2 Command not recognized")
        except (EOFError, ConnectionError):
            return


class S(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True


srv = S(("127.0.0.1", args.port), H)
print("listening on 127.0.0.1:%d" % srv.server_address[1], flush=True)
srv.serve_forever()
