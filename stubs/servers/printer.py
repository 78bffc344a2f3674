#!/usr/bin/env python3
"""Stand-in for a network printer (the print action, Utilities.Printer): a CUPS queue whose device is
socket://127.0.0.1:PORT sends each job here as it would to a printer's raw port 9100.

Each job (one connection; an empty connection is no job) is appended to --out as one JSON line
{"bytes", "format" (first line of the job, e.g. %!PS-Adobe-3.0), "text": [...]}; "text" holds the
strings the job's PostScript shows (Tj and TJ operators), in the order they are drawn.
usage: printer.py --port 9100 --out jobs.jsonl"""
import argparse, json, re, socketserver, threading

a = argparse.ArgumentParser()
a.add_argument("--port", type=int, default=9100)
a.add_argument("--out", required=True)
args = a.parse_args()
lock = threading.Lock()
ESC = {b"n": b"\n", b"r": b"\r", b"t": b"\t", b"b": b"\b", b"f": b"\f", b"(": b"(", b")": b")", b"\\": b"\\"}


def unescape(s):
    return re.sub(rb"\\([0-7]{1,3}|.)", lambda m: bytes([int(m.group(1), 8) & 255]) if m.group(1)[:1].isdigit()
                  else ESC.get(m.group(1), m.group(1)), s, flags=re.S).decode("latin-1")


def shown(job):
    strings = rb"\((?:\\.|[^\\)])*\)"
    for m in re.finditer(rb"\[((?:" + strings + rb"|[-+.\d\s])*)\]\s*TJ|(" + strings + rb")\s*Tj", job, re.S):
        yield "".join(unescape(s[1:-1]) for s in re.findall(strings, m.group(1) or m.group(2), re.S))


class H(socketserver.StreamRequestHandler):
    def handle(self):
        job = self.rfile.read()
        if not job:
            return
        rec = {"bytes": len(job), "format": job.split(b"\n", 1)[0].decode("latin-1").strip(), "text": list(shown(job))}
        with lock, open(args.out, "a", encoding="utf-8") as f:
            f.write(json.dumps(rec, ensure_ascii=False) + "\n")
        print(json.dumps(rec, ensure_ascii=False), flush=True)


socketserver.ThreadingTCPServer.allow_reuse_address = True
srv = socketserver.ThreadingTCPServer(("127.0.0.1", args.port), H)
print("listening on 127.0.0.1:%d" % srv.server_address[1], flush=True)
srv.serve_forever()
