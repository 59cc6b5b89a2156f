"""Stand-in for the ERP back end, which can't be had: lastIDImp.php and post.php on 127.0.0.1:80.

Each posted letter is kept as sent, url-encoded, in DATA_DIR/<msgNum>.txt; the next id is one more
than the highest msgNum kept, 1 when none.
Usage: python3 erp_backend.py DATA_DIR
"""
import os
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs

DATA_DIR = sys.argv[1]


def kept_ids():
    return [int(name[:-4]) for name in os.listdir(DATA_DIR) if name[:-4].isdigit() and name.endswith(".txt")]


class Handler(BaseHTTPRequestHandler):
    def answer(self, status, body, content_type="text/plain; charset=utf-8"):
        data = body.encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        if self.path.split("?")[0] != "/__dbex/lastIDImp.php":
            return self.answer(404, "not found")
        next_id = max(kept_ids(), default=0) + 1
        self.answer(200, '<?xml version="1.0"?><lastID id="%d"/>' % next_id, "text/xml")

    def do_POST(self):
        if self.path.split("?")[0] != "/post.php":
            return self.answer(404, "not found")
        body = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode("utf-8")
        msg_num = parse_qs(body).get("msgNum", [""])[0]
        if not msg_num.isdigit():
            return self.answer(400, "msgNum missing")
        with open(os.path.join(DATA_DIR, "%d.txt" % int(msg_num)), "w", encoding="utf-8") as f:
            f.write(body)
        self.answer(200, "letter %d registered" % int(msg_num))


if __name__ == "__main__":
    os.makedirs(DATA_DIR, exist_ok=True)
    ThreadingHTTPServer(("127.0.0.1", 80), Handler).serve_forever()
