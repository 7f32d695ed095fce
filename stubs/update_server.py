#!/usr/bin/env python3
"""A stand-in for the program's update server, which can't be had here.

It builds USDA.db from data/USDA.sql, compresses it with bzip2 and serves the .bz2 at
/USDA/USDA.db.bz2, slowly enough for the download to be seen. It answers the SOAP methods
CompressedSize and unCompressedSize with the real byte sizes of what it serves.
The program reaches it as its HTTP proxy: http_proxy=http://127.0.0.1:PORT
Usage: python3 stubs/update_server.py PORT
"""
import bz2, os, sqlite3, sys, tempfile, time
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit

ROOT = os.path.dirname(os.path.dirname(os.path.abspath(__file__)))
SECONDS = 3.0  # how long the body takes to send
CHUNK = 512

def build():
    path = os.path.join(tempfile.mkdtemp(), "USDA.db")
    with sqlite3.connect(path) as db, open(os.path.join(ROOT, "data", "USDA.sql"), encoding="utf-8") as sql:
        db.executescript(sql.read())
    with open(path, "rb") as f:
        data = f.read()
    return bz2.compress(data), len(data)

COMPRESSED, SIZE = build()
SIZES = {"CompressedSize": len(COMPRESSED), "unCompressedSize": SIZE}

class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        if urlsplit(self.path).path != "/USDA/USDA.db.bz2":
            self.send_error(404)
            return
        self.send_response(200)
        self.send_header("Content-Type", "application/x-bzip2")
        self.send_header("Content-Length", str(len(COMPRESSED)))
        self.end_headers()
        chunks = range(0, len(COMPRESSED), CHUNK)
        for start in chunks:
            self.wfile.write(COMPRESSED[start:start + CHUNK])
            self.wfile.flush()
            time.sleep(SECONDS / len(chunks))

    def do_POST(self):
        self.rfile.read(int(self.headers.get("Content-Length", 0)))
        action = self.headers.get("SOAPAction", "").strip('"').split("/")[-1]
        if action not in SIZES:
            self.send_error(500, "Unknown method")
            return
        reply = ('<?xml version="1.0" encoding="utf-8"?>'
                 '<soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/"><soap:Body>'
                 '<{0}Response xmlns="USDA"><{0}Result>{1}</{0}Result></{0}Response>'
                 '</soap:Body></soap:Envelope>').format(action, SIZES[action]).encode()
        self.send_response(200)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(reply)))
        self.end_headers()
        self.wfile.write(reply)

if __name__ == "__main__":
    server = ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler)
    print("update server stand-in on port %d" % server.server_port, flush=True)
    server.serve_forever()
