#!/usr/bin/env python3
"""Stand-in for the web portal web.alarm-portal.example (PageWeb's login test and the deletion of
the vehicle lists; the main program sends its telegrams and lists to it).

It is reached as an HTTP proxy (http_proxy=http://127.0.0.1:PORT), so the code keeps its URL.
Every request needs Basic credentials of an --account USER:PASSWORD (USER:PASSWORD:locked for an
expired or locked account): none or wrong ones get 401, a locked account 403.
  GET    /login.xml                       -> 200 and the user
  DELETE /vehicle_lists/destroy_all.xml   -> 200, the user's stored lists are dropped
  POST/PUT any path                       -> 200, the body is stored under the user and path
  GET    /session/ping/...                -> 200, the ping is recorded
  GET    other paths                      -> what was stored there, else 404
Every request is printed with its user and body.
CONNECT HOST:443 (an https address through the proxy) is answered by the stand-in itself: it ends
the TLS with a certificate for HOST signed by a test CA that it makes at its start with openssl
and writes to --ca (no key is kept); the requests inside are served as above. A run trusts that CA
in its own HOME, e.g. `HOME=DIR cert-sync --user CA`.
usage: portal.py --port 8090 --account user:secret [--account old:pw:locked] [--ca FILE]"""
import argparse, base64, os, ssl, subprocess, sys, tempfile, threading, urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

a = argparse.ArgumentParser()
a.add_argument("--port", type=int, default=8090)
a.add_argument("--account", action="append", default=[])
a.add_argument("--ca", default="")
args = a.parse_args()
keys = tempfile.mkdtemp(prefix="portal-ca")
ca = os.path.abspath(args.ca or os.path.join(keys, "ca.pem"))


def openssl(*argv):
    subprocess.run(("openssl",) + argv, check=True, capture_output=True, cwd=keys)


openssl("req", "-x509", "-newkey", "rsa:2048", "-nodes", "-keyout", "ca.key", "-out", ca,
        "-days", "2", "-subj", "/CN=Portal stand-in test CA " + os.urandom(4).hex(), "-addext", "basicConstraints=critical,CA:TRUE",
        "-addext", "keyUsage=critical,keyCertSign,cRLSign")
contexts = {}


def context(host):
    """A TLS context with a certificate for host, signed by the test CA."""
    with lock:
        if host not in contexts:
            with open(os.path.join(keys, host + ".ext"), "w") as f:
                f.write("subjectAltName=DNS:%s\nextendedKeyUsage=serverAuth\n" % host)
            openssl("req", "-newkey", "rsa:2048", "-nodes", "-keyout", host + ".key", "-out", host + ".csr", "-subj", "/CN=" + host)
            openssl("x509", "-req", "-in", host + ".csr", "-CA", ca, "-CAkey", "ca.key", "-set_serial",
                    str(int.from_bytes(os.urandom(8), "big")), "-days", "2", "-extfile", host + ".ext", "-out", host + ".pem")
            c = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
            c.load_cert_chain(os.path.join(keys, host + ".pem"), os.path.join(keys, host + ".key"))
            contexts[host] = c
        return contexts[host]


store = {}
lock = threading.Lock()
accounts = {}
for acc in args.account:
    parts = acc.split(":")
    accounts[parts[0]] = (parts[1], len(parts) > 2 and parts[2] == "locked")


class H(BaseHTTPRequestHandler):
    site = ""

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
        sys.stdout.write("%s %s%s %s\n" % (self.command, self.site, self.path, msg))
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
        if path.startswith("/session/ping/"):
            return self.reply(200, b"<ok/>")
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

    def do_CONNECT(self):
        host, _, port = self.path.rpartition(":")
        if port != "443":
            self.log("not https")
            return self.send_error(501)
        self.send_response(200, "Connection established")
        self.end_headers()
        self.close_connection = True
        try:
            tls = context(host).wrap_socket(self.connection, server_side=True)
        except (ssl.SSLError, OSError) as e:
            return self.log("TLS failed: %s" % e)
        type("Tunnel", (H,), {"site": "https://" + host})(tls, self.client_address, self.server)


srv = ThreadingHTTPServer(("127.0.0.1", args.port), H)
print("listening on 127.0.0.1:%d" % srv.server_address[1], flush=True)
srv.serve_forever()
