#!/usr/bin/env python3
"""Stand-in for the SMS, pager and push gateways and the Hue bridge that the rule actions call.

It is reached as an HTTP proxy (http_proxy=http://127.0.0.1:PORT, or WebRequest.DefaultWebProxy),
so the code keeps its own URLs; https (Twitter) comes as CONNECT and is answered over TLS with a
self-signed certificate made at start (openssl). Every request is appended to --out as one JSON line
{"method", "url", "headers", "form" | "body"} and printed. Answers are made from the request:
  gateway.sms77.de /            u,p,to,text: 900 wrong login (--sms-account USER:KEY), 202 bad number,
                                305 empty text, else 100
  inetgateway.emessage.de /cgi-bin/funkruf2.cgi   number,message: "Fehler: ..." for a number that is
                                not 5-10 digits or an empty message, else a confirmation page
  api.supertoasty.com /notify/<key>   404 without key, else {"status":"ok"}
  api.prowlapp.com /publicapi/add     apikey (comma list): each 40 hex digits, else <error code="401">
  www.notifymyandroid.com /publicapi/notify   apikey: each 48 hex digits, else <error code="401">
  web.alarm-portal.example /publicapi/notify  (Radio Operator push) apikey: not empty
  <any host> PUT /api/<user>/lights/<n>/state  (Hue bridge) user must be --hue-user, else the
                                bridge's "unauthorized user" error
  api.twitter.com /1.1/statuses/update.json   OAuth 1.0a signature checked with
                                --twitter CONSUMERSECRET:TOKENSECRET, else 401 "Could not authenticate you."
usage: gateways.py --port 8091 --out requests.jsonl [--sms-account user:key] [--hue-user U]
                   [--twitter csecret:tsecret]"""
import argparse, base64, hashlib, hmac, json, os, re, socket, ssl, subprocess, sys, tempfile, threading
import urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

a = argparse.ArgumentParser()
a.add_argument("--port", type=int, default=8091)
a.add_argument("--out", required=True)
a.add_argument("--sms-account", action="append", default=[])
a.add_argument("--hue-user", action="append", default=[])
a.add_argument("--twitter", default=None)
args = a.parse_args()
sms_accounts = dict(x.split(":", 1) for x in args.sms_account)
lock = threading.Lock()

tls = None
certdir = tempfile.mkdtemp()
try:
    subprocess.run(["openssl", "req", "-x509", "-newkey", "rsa:2048", "-nodes", "-days", "2", "-subj", "/CN=gateway",
                    "-keyout", certdir + "/k.pem", "-out", certdir + "/c.pem"], check=True, capture_output=True)
    tls = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    tls.load_cert_chain(certdir + "/c.pem", certdir + "/k.pem")
except (OSError, subprocess.CalledProcessError):
    tls = None


def enc(s):
    return urllib.parse.quote(s, safe="-._~")


class H(BaseHTTPRequestHandler):
    scheme = "http"
    tunnel_host = None

    def log_message(self, *a):
        pass

    def reply(self, code, body, ctype="text/plain; charset=utf-8"):
        data = body.encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_CONNECT(self):
        if tls is None:
            self.reply(502, "no TLS")
            return
        self.send_response(200, "Connection established")
        self.end_headers()
        conn = tls.wrap_socket(self.connection, server_side=True)
        host = self.path.split(":")[0]

        class T(H):
            scheme = "https"
            tunnel_host = host
        T(conn, self.client_address, self.server)
        self.close_connection = True

    def do_GET(self):
        self.handle_any()

    def do_POST(self):
        self.handle_any()

    def do_PUT(self):
        self.handle_any()

    def handle_any(self):
        n = int(self.headers.get("Content-Length") or 0)
        raw = self.rfile.read(n).decode("utf-8", "replace") if n else ""
        if self.path.startswith("http"):
            url = self.path
        else:
            url = "%s://%s%s" % (self.scheme, self.tunnel_host or self.headers.get("Host", ""), self.path)
        u = urllib.parse.urlsplit(url)
        host, path = u.hostname or "", u.path
        rec = {"method": self.command, "url": url, "headers": dict(self.headers)}
        ctype = self.headers.get("Content-Type", "")
        if "x-www-form-urlencoded" in ctype:
            form = {k: v[0] for k, v in urllib.parse.parse_qs(raw, keep_blank_values=True).items()}
            rec["form"] = form
        else:
            form = {}
            rec["body"] = raw
        with lock:
            with open(args.out, "a", encoding="utf-8") as f:
                f.write(json.dumps(rec, ensure_ascii=False) + "\n")
        print(json.dumps(rec, ensure_ascii=False), flush=True)

        if host == "gateway.sms77.de":
            if sms_accounts.get(form.get("u")) != form.get("p"):
                return self.reply(200, "900")
            if not re.fullmatch(r"\+?\d{6,16}", form.get("to", "")):
                return self.reply(200, "202")
            if not form.get("text"):
                return self.reply(200, "305")
            return self.reply(200, "100")
        if host == "inetgateway.emessage.de":
            if not re.fullmatch(r"\d{5,10}", form.get("number", "")):
                return self.reply(200, "<html><body>Fehler: Die Rufnummer ist ung\u00fcltig.</body></html>")
            if not form.get("message"):
                return self.reply(200, "<html><body>Fehler: Es wurde kein Text angegeben.</body></html>")
            return self.reply(200, "<html><body>Ihre Nachricht an %s wurde angenommen.</body></html>" % form["number"])
        if host == "api.supertoasty.com":
            key = path[len("/notify/"):] if path.startswith("/notify/") else ""
            if not key:
                return self.reply(404, '{"status":"error","message":"device not found"}', "application/json")
            return self.reply(200, '{"status":"ok"}', "application/json")
        if host in ("api.prowlapp.com", "www.notifymyandroid.com", "web.alarm-portal.example"):
            keys = [k for k in form.get("apikey", "").split(",") if k]
            pattern = {"api.prowlapp.com": r"[0-9a-f]{40}", "www.notifymyandroid.com": r"[0-9a-f]{48}"}.get(host, r".+")
            if not keys or not all(re.fullmatch(pattern, k) for k in keys):
                return self.reply(401, '<?xml version="1.0" encoding="UTF-8"?><response><error code="401">'
                                       'Invalid API key(s).</error></response>', "text/xml")
            return self.reply(200, '<?xml version="1.0" encoding="UTF-8"?><response><success code="200" remaining="%d"'
                                   ' resettimer="60"/></response>' % (1000 - len(keys)), "text/xml")
        m = re.fullmatch(r"/api/([^/]+)/lights/(\d+)/state", path)
        if m and self.command == "PUT":
            if m.group(1) not in args.hue_user:
                return self.reply(200, json.dumps([{"error": {"type": 1, "address": "/lights/%s/state" % m.group(2),
                                                              "description": "unauthorized user"}}]), "application/json")
            state = json.loads(raw or "{}")
            return self.reply(200, json.dumps([{"success": {"/lights/%s/state/%s" % (m.group(2), k): v}}
                                               for k, v in state.items()]), "application/json")
        if host == "api.twitter.com" and path == "/1.1/statuses/update.json":
            auth = self.headers.get("Authorization", "")
            oauth = {k: urllib.parse.unquote(v) for k, v in re.findall(r'(\w+)="([^"]*)"', auth)}
            sig = oauth.pop("oauth_signature", "")
            params = dict(oauth)
            params.update(form)
            base = "&".join([self.command, enc("https://api.twitter.com" + path),
                             enc("&".join("%s=%s" % (enc(k), enc(v)) for k, v in sorted(params.items())))])
            csec, _, tsec = (args.twitter or ":").partition(":")
            good = base64.b64encode(hmac.new((enc(csec) + "&" + enc(tsec)).encode(), base.encode(), hashlib.sha1).digest()).decode()
            if not args.twitter or sig != good:
                return self.reply(401, '{"errors":[{"code":32,"message":"Could not authenticate you."}]}', "application/json")
            return self.reply(200, json.dumps({"id": 1, "text": form.get("status", "")}), "application/json")
        self.reply(404, "unknown service %s%s" % (host, path))


ThreadingHTTPServer.allow_reuse_address = True
srv = ThreadingHTTPServer(("127.0.0.1", args.port), H)
print("listening on 127.0.0.1:%d" % srv.server_address[1], flush=True)
srv.serve_forever()
