#!/usr/bin/env python3
"""Stand-in for the weather-warnings feed web.weather-warnings.example, which
Operator.WeatherService.GetWarnings reads (GET /weather_warnings/<KFZ>.xml).

It is reached as an HTTP proxy (http_proxy=http://127.0.0.1:PORT), so the code keeps its URL.
The warnings of a district are the file <KFZ>.xml of --dir (a <weather-warnings> document with
<weather-warning> elements), sent as they are; a district without a file gets the feed's empty
answer. Every request is printed.
usage: weatherfeed.py --port 8091 --dir DIR"""
import argparse, os, sys, urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

EMPTY = b'<?xml version="1.0" encoding="UTF-8"?>\n<nil-classes type="array"/>'

a = argparse.ArgumentParser()
a.add_argument("--port", type=int, default=8091)
a.add_argument("--dir", required=True)
args = a.parse_args()


class H(BaseHTTPRequestHandler):
    def do_GET(self):
        u = urllib.parse.urlsplit(self.path)
        sys.stdout.write("GET %s\n" % self.path)
        sys.stdout.flush()
        name = os.path.basename(u.path)
        if not u.path.startswith("/weather_warnings/") or not name.endswith(".xml"):
            body, code = b"not found", 404
        else:
            f = os.path.join(args.dir, name)
            body, code = (open(f, "rb").read(), 200) if os.path.isfile(f) else (EMPTY, 200)
        self.send_response(code)
        self.send_header("Content-Type", "application/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


srv = ThreadingHTTPServer(("127.0.0.1", args.port), H)
print("listening on 127.0.0.1:%d" % srv.server_address[1], flush=True)
srv.serve_forever()
