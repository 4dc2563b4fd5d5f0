#!/usr/bin/env python3
# Lisans sunucusunun yerel yedeği (stand-in): gerçek sunucu burada yok.
# 127.0.0.1 üzerinde dinler, gelen her isteğin yolunu ve gövdesini yazar ve her anahtarı reddeder.
# Program buna http_proxy=http://127.0.0.1:PORT ayarıyla ulaşır.
import json
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer


class Isleyici(BaseHTTPRequestHandler):
    def do_POST(self):
        govde = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode("utf-8")
        print(self.path, govde, flush=True)
        cevap = json.dumps({"success": False, "message": "Lisans reddedildi (yerel yedek sunucu)."}).encode()
        self.send_response(200)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(cevap)))
        self.end_headers()
        self.wfile.write(cevap)

    def log_message(self, *args):
        pass


HTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 8765), Isleyici).serve_forever()
