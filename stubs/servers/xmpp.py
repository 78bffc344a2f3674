#!/usr/bin/env python3
"""Stand-in for an XMPP server (the XMPP action of the rules).

Plain TCP, no TLS offered; SASL PLAIN against the --account USER:PASSWORD entries (a wrong login gets
<failure><not-authorized/>), then resource binding and session. Every <message> a logged-in client
sends is appended to --out as one JSON line {"from", "to", "type", "body"} and printed.
usage: xmpp.py --port 5222 --domain localhost --out messages.jsonl --account alarm:secret"""
import argparse, base64, json, re, socketserver, threading
import xml.etree.ElementTree as ET

a = argparse.ArgumentParser()
a.add_argument("--port", type=int, default=5222)
a.add_argument("--domain", default="localhost")
a.add_argument("--out", required=True)
a.add_argument("--account", action="append", default=[])
args = a.parse_args()
accounts = dict(acc.split(":", 1) for acc in args.account)
lock = threading.Lock()
HEADER = ("<?xml version='1.0'?><stream:stream xmlns='jabber:client' xmlns:stream='http://etherx.jabber.org/streams' "
          "from='%s' id='%s' version='1.0'>")
SASL = "urn:ietf:params:xml:ns:xmpp-sasl"


class H(socketserver.BaseRequestHandler):
    def send(self, s):
        self.request.sendall(s.encode("utf-8"))

    def stanzas(self):
        """Yields ('open', None) for a stream header, ('close', None) at its end and ('el', Element)."""
        buf = ""
        while True:
            data = self.request.recv(4096)
            if not data:
                return
            buf += data.decode("utf-8")
            while True:
                buf = buf.lstrip()
                m = re.match(r"<\?xml[^>]*\?>", buf)
                if m:
                    buf = buf[m.end():]
                    continue
                m = re.match(r"<stream:stream[^>]*>", buf)
                if m:
                    buf = buf[m.end():]
                    yield "open", None
                    continue
                if buf.startswith("</stream:stream>"):
                    yield "close", None
                    return
                el, rest = self.element(buf)
                if el is None:
                    break
                buf = rest
                yield "el", el

    @staticmethod
    def element(buf):
        """The first complete top-level element of buf and the rest, else (None, buf)."""
        m = re.match(r"<([\w:]+)", buf)
        if not m:
            return None, buf
        name = m.group(1)
        end = buf.find(">")
        if end < 0:
            return None, buf
        if buf[end - 1] == "/":
            stop = end + 1
        else:
            close = "</%s>" % name
            stop = buf.find(close)
            if stop < 0:
                return None, buf
            stop += len(close)
        text = buf[:stop]
        wrapped = "<w xmlns='jabber:client' xmlns:stream='http://etherx.jabber.org/streams'>%s</w>" % text
        return list(ET.fromstring(wrapped))[0], buf[stop:]

    def handle(self):
        user, bound, n = None, None, 0
        for kind, el in self.stanzas():
            if kind == "open":
                n += 1
                self.send(HEADER % (args.domain, "s%d" % n))
                if user is None:
                    self.send("<stream:features><mechanisms xmlns='%s'><mechanism>PLAIN</mechanism></mechanisms>"
                              "</stream:features>" % SASL)
                else:
                    self.send("<stream:features><bind xmlns='urn:ietf:params:xml:ns:xmpp-bind'/>"
                              "<session xmlns='urn:ietf:params:xml:ns:xmpp-session'/></stream:features>")
            elif kind == "close":
                self.send("</stream:stream>")
                return
            else:
                tag = el.tag.split("}")[-1]
                if tag == "auth":
                    try:
                        _, u, p = base64.b64decode(el.text or "").decode("utf-8").split("\0")
                    except ValueError:
                        u, p = None, None
                    if u in accounts and accounts[u] == p:
                        user = u
                        self.send("<success xmlns='%s'/>" % SASL)
                    else:
                        self.send("<failure xmlns='%s'><not-authorized/></failure>" % SASL)
                elif tag == "iq":
                    iid = el.get("id", "")
                    res = el.find(".//{urn:ietf:params:xml:ns:xmpp-bind}resource")
                    if res is not None:
                        bound = "%s@%s/%s" % (user, args.domain, res.text or "r")
                        self.send("<iq type='result' id='%s'><bind xmlns='urn:ietf:params:xml:ns:xmpp-bind'>"
                                  "<jid>%s</jid></bind></iq>" % (iid, bound))
                    else:
                        self.send("<iq type='result' id='%s'/>" % iid)
                elif tag == "message" and user is not None:
                    body = el.find("{jabber:client}body")
                    rec = {"from": bound or user, "to": el.get("to"), "type": el.get("type"),
                           "body": body.text if body is not None else None}
                    with lock:
                        with open(args.out, "a", encoding="utf-8") as f:
                            f.write(json.dumps(rec, ensure_ascii=False) + "\n")
                    print("message", json.dumps(rec, ensure_ascii=False), flush=True)


class S(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True


srv = S(("127.0.0.1", args.port), H)
print("listening on 127.0.0.1:%d" % srv.server_address[1], flush=True)
srv.serve_forever()
