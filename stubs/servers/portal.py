#!/usr/bin/env python3
"""Stand-in for the web portal web.alarm-portal.example (PageWeb's login test and the deletion of
the vehicle lists; the main program sends its telegrams and lists to it).

It is reached as an HTTP proxy (http_proxy=http://127.0.0.1:PORT), so the code keeps its URL.
Every request needs Basic credentials of an --account USER:PASSWORD (USER:PASSWORD:locked for an
expired or locked account): none or wrong ones get 401, a locked account 403.
  GET    /login.xml                       -> 200 and the user
  DELETE /vehicle_lists/destroy_all.xml   -> 200, the user's stored lists are dropped
  POST/PUT any path                       -> 200, the body is stored under the user and path
  GET    other paths                      -> what was stored there, else 404
Every request is printed with its user and body.
usage: portal.py --port 8090 --account user:secret [--account old:pw:locked]"""
import argparse, base64, sys, threading, urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

a = argparse.ArgumentParser()
a.add_argument("--port", type=int, default=8090)
a.add_argument("--account", action="append", default=[])
args = a.parse_args()

accounts = {}
for acc in args.account:
    parts = acc.split(":")
    accounts[parts[0]] = (parts[1], len(parts) > 2 and parts[2] == "locked")
store = {}
lock = threading.Lock()


class H(BaseHTTPRequestHandler):
    def reply(self, code, body=b"", extra=None):
        self.send_response(code)
        for k, v in (extra or {}).items():
            self.send_header(k, v)
        self.send_header("Content-Type", "application/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def user(self):
        """The user of valid credentials, else None after answering 401/403."""
        auth = self.headers.get("Authorization", "")
        user = None
        if auth.startswith("Basic "):
            try:
                user, _, pw = base64.b64decode(auth[6:]).decode("utf-8").partition(":")
            except ValueError:
                user = None
            if user in accounts and accounts[user][0] == pw:
                if accounts[user][1]:
                    self.log("403 locked %s" % user)
                    self.reply(403, b"<error>account locked</error>")
                    return None
                return user
        self.log("401 %s" % user)
        self.reply(401, b"<error>unauthorized</error>", {"WWW-Authenticate": 'Basic realm="portal"'})
        return None

    def log(self, msg):
        sys.stdout.write("%s %s %s\n" % (self.command, self.path, msg))
        sys.stdout.flush()

    def body(self):
        return self.rfile.read(int(self.headers.get("Content-Length", 0) or 0))

    def do_GET(self):
        path = urllib.parse.urlsplit(self.path).path
        user = self.user()
        if user is None:
            return
        self.log("user %s" % user)
        if path == "/login.xml":
            return self.reply(200, ("<user><login>%s</login></user>" % user).encode("utf-8"))
        with lock:
            data = store.get((user, path))
        self.reply(200, data) if data is not None else self.reply(404, b"<error>not found</error>")

    def do_DELETE(self):
        path = urllib.parse.urlsplit(self.path).path
        user = self.user()
        if user is None:
            return
        if path == "/vehicle_lists/destroy_all.xml":
            with lock:
                gone = [k for k in store if k[0] == user and k[1].startswith("/vehicle_lists")]
                for k in gone:
                    del store[k]
            self.log("user %s: vehicle lists deleted (%d)" % (user, len(gone)))
            return self.reply(200, b"<ok/>")
        self.log("user %s: not found" % user)
        self.reply(404, b"<error>not found</error>")

    def do_POST(self):
        data = self.body()
        path = urllib.parse.urlsplit(self.path).path
        user = self.user()
        if user is None:
            return
        with lock:
            store[(user, path)] = data
        self.log("user %s: %s" % (user, data.decode("utf-8", "replace")))
        self.reply(200, b"<ok/>")

    do_PUT = do_POST


srv = ThreadingHTTPServer(("127.0.0.1", args.port), H)
print("listening on 127.0.0.1:%d" % srv.server_address[1], flush=True)
srv.serve_forever()
