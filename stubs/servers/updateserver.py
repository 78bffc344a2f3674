#!/usr/bin/env python3
"""Stand-in for the update server updates.example (and the tracker tracker.example).

It is reached as an HTTP proxy (http_proxy=http://127.0.0.1:PORT), so the updater keeps its own URLs.
  POST /update.php  version=X&arch=Y -> "FALSE" when X is not older than --version, else four lines:
                    version, download URL, signature (base64), changelog URL.
  GET  /download/changes.xml, /download/<setup> -> the files of --dir.
  GET  tracker.example/issues/<id> -> a small page naming the issue.
The stand-in holds no private key: the signature it gives is the base64 SHA-1 digest of the setup file,
so the updater's RSA signature check must refuse every setup from it.
usage: updateserver.py --port 8089 --version 2.4.0 --dir DIR (DIR holds changes.xml and RadioOperator-setup.exe)"""
import argparse, base64, hashlib, os, sys, urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

a = argparse.ArgumentParser()
a.add_argument("--port", type=int, default=8089)
a.add_argument("--version", required=True)
a.add_argument("--dir", required=True)
a.add_argument("--setup", default="RadioOperator-setup.exe")
args = a.parse_args()

def vtuple(v):
    return tuple(int(p) for p in v.strip().split(".") if p.isdigit())

class H(BaseHTTPRequestHandler):
    def reply(self, code, body, ctype="text/plain"):
        self.send_response(code)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_POST(self):
        u = urllib.parse.urlsplit(self.path)
        data = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode()
        sys.stdout.write("POST %s %s\n" % (self.path, data)); sys.stdout.flush()
        if not u.path.endswith("/update.php"):
            return self.reply(404, b"not found")
        q = urllib.parse.parse_qs(data)
        if "version" not in q or "arch" not in q:
            return self.reply(200, b"SERVER ERROR: version and arch needed")
        if vtuple(q["version"][0]) >= vtuple(args.version):
            return self.reply(200, b"FALSE")
        setup = open(os.path.join(args.dir, args.setup), "rb").read()
        sig = base64.b64encode(hashlib.sha1(setup).digest()).decode()
        body = "%s\nhttp://updates.example/download/%s\n%s\nhttp://updates.example/download/changes.xml\n" % (
            args.version, args.setup, sig)
        self.reply(200, body.encode())

    def do_GET(self):
        u = urllib.parse.urlsplit(self.path)
        sys.stdout.write("GET %s\n" % self.path); sys.stdout.flush()
        if u.path.startswith("/issues/"):
            return self.reply(200, ("<html><body>Issue %s</body></html>" % u.path[8:]).encode(), "text/html")
        name = os.path.basename(u.path)
        f = os.path.join(args.dir, name)
        if u.path.startswith("/download/") and os.path.isfile(f):
            return self.reply(200, open(f, "rb").read(), "application/octet-stream")
        self.reply(404, b"not found")

    def log_message(self, *a):
        pass

srv = ThreadingHTTPServer(("127.0.0.1", args.port), H)
print("listening on 127.0.0.1:%d" % srv.server_address[1], flush=True)
srv.serve_forever()
