#!/usr/bin/env python3
"""Stand-in for the geocoder maps.google.com that GoToAdresseInMapDlg asks
(GET /maps/api/geocode/xml?address=...&sensor=false).

It is reached as an HTTP proxy (http_proxy=http://127.0.0.1:PORT; --port 0: a free port, printed as
"listening on 127.0.0.1:PORT"), so the code keeps its URL. It
knows only the addresses it is given (--address "ADDRESS=LAT,LNG", repeatable; compared without
case and surrounding blanks) and answers them in the geocoder's XML (status OK with the location),
any other address with status ZERO_RESULTS. Every request is printed.
usage: geocoder.py --port 8094 --address "Hauptstraße 1, Nürnberg=49.4521,11.0767" """
import argparse, sys, urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.sax.saxutils import escape

a = argparse.ArgumentParser()
a.add_argument("--port", type=int, default=8094)
a.add_argument("--address", action="append", default=[])
args = a.parse_args()
known = {}
for entry in args.address:
    name, _, pos = entry.rpartition("=")
    known[name.strip().lower()] = [p.strip() for p in pos.split(",")]


class H(BaseHTTPRequestHandler):
    def do_GET(self):
        u = urllib.parse.urlsplit(self.path)
        sys.stdout.write("GET %s\n" % self.path)
        sys.stdout.flush()
        address = urllib.parse.parse_qs(u.query).get("address", [""])[0]
        if not u.path.endswith("/geocode/xml"):
            body, code = b"not found", 404
        elif address.strip().lower() in known:
            lat, lng = known[address.strip().lower()]
            body, code = ("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<GeocodeResponse>\n <status>OK</status>\n <result>\n"
                          "  <formatted_address>%s</formatted_address>\n  <geometry>\n   <location>\n"
                          "    <lat>%s</lat>\n    <lng>%s</lng>\n   </location>\n  </geometry>\n </result>\n</GeocodeResponse>\n"
                          % (escape(address), lat, lng)).encode("utf-8"), 200
        else:
            body, code = b"<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<GeocodeResponse>\n <status>ZERO_RESULTS</status>\n</GeocodeResponse>\n", 200
        self.send_response(code)
        self.send_header("Content-Type", "application/xml; charset=UTF-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


srv = ThreadingHTTPServer(("127.0.0.1", args.port), H)
print("listening on 127.0.0.1:%d" % srv.server_address[1], flush=True)
srv.serve_forever()
