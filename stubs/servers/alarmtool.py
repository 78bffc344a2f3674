#!/usr/bin/env python3
"""Stand-in for the Alarmtool receiver (Operator.Alarmtool sends each alarm as UTF-8 XML over its
own TCP connection to Alarmtool/Host:Port, default localhost:5555). Each connection's data is
appended to --out as one JSON line {"xml"} and printed. With --port 0 it takes a free port; it
prints "listening on 127.0.0.1:PORT" once it listens.
usage: alarmtool.py --port 5555 --out alarms.jsonl"""
import argparse, json, socketserver, threading

a = argparse.ArgumentParser()
a.add_argument("--port", type=int, default=5555)
a.add_argument("--out", required=True)
args = a.parse_args()
lock = threading.Lock()


class H(socketserver.BaseRequestHandler):
    def handle(self):
        data = b""
        while True:
            chunk = self.request.recv(4096)
            if not chunk:
                break
            data += chunk
        rec = {"xml": data.decode("utf-8", "replace")}
        with lock:
            with open(args.out, "a", encoding="utf-8") as f:
                f.write(json.dumps(rec, ensure_ascii=False) + "\n")
        print(json.dumps(rec, ensure_ascii=False), flush=True)


class S(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True


srv = S(("127.0.0.1", args.port), H)
print("listening on 127.0.0.1:%d" % srv.server_address[1], flush=True)
srv.serve_forever()
