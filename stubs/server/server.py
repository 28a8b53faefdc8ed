#!/usr/bin/env python3
"""Stand-in for the course site (www.lessonrecorder.example) and the update host (update-host.example).

The program reaches both through http_proxy, so requests arrive with absolute URIs.
Usage: server.py PORT   (listens on 127.0.0.1:PORT; prints "ready" once listening)
Course site: POST http://www.lessonrecorder.example/api/<call> with form fields, plain-text answers:
  ping -> ok; getfilename -> a new unique name; getuploadpath -> $STUB_FTP_ROOT (the local FTP server);
  login username,password -> the user id from users.json, or 0; saveware <fields> -> new id;
  updateware id,<fields> -> id, or 0 when unknown; checkware id -> 1 or 0.
  Saved courses are kept as JSON in a temporary file.
Update host: GET http://update-host.example/update/<file> serves stubs/server/update/<file>.
"""
import json, os, sys, tempfile, uuid
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import urlsplit, parse_qs

HERE = os.path.dirname(os.path.abspath(__file__))
USERS = json.load(open(os.path.join(HERE, "users.json"), encoding="utf-8"))
WARES = tempfile.TemporaryFile("w+", encoding="utf-8")  # removed by the system when the server ends
json.dump({}, WARES)


def site(call, form):
    WARES.seek(0)
    wares = json.load(WARES)
    if call == "ping":
        return "ok"
    if call == "getfilename":
        return uuid.uuid4().hex
    if call == "getuploadpath":
        return os.environ.get("STUB_FTP_ROOT", "")
    if call == "login":
        user = USERS.get(form.get("username"))
        return str(user["id"] if user and user["password"] == form.get("password") else 0)
    if call == "checkware":
        return "1" if form.get("id") in wares else "0"
    if call == "saveware":
        form["id"] = str(len(wares) + 1)
    elif call != "updateware" or form.get("id") not in wares:
        return "0"
    wares[form["id"]] = form
    WARES.seek(0)
    WARES.truncate()
    json.dump(wares, WARES, ensure_ascii=False)
    return form["id"]


class Handler(BaseHTTPRequestHandler):
    def answer(self, status, body, kind="text/plain; charset=utf-8"):
        self.send_response(status)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_GET(self):
        url = urlsplit(self.path)
        name = url.path[len("/update/"):]
        path = os.path.join(HERE, "update", name)
        if url.hostname == "update-host.example" and url.path.startswith("/update/") and "/" not in name and os.path.isfile(path):
            self.answer(200, open(path, "rb").read(), "application/octet-stream")
        else:
            self.answer(404, b"not found")

    def do_POST(self):
        url = urlsplit(self.path)
        body = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode("utf-8")
        form = {k: v[0] for k, v in parse_qs(body, keep_blank_values=True).items()}
        if url.hostname == "www.lessonrecorder.example" and url.path.startswith("/api/"):
            self.answer(200, site(url.path[len("/api/"):], form).encode("utf-8"))
        else:
            self.answer(404, b"not found")


if __name__ == "__main__":
    server = HTTPServer(("127.0.0.1", int(sys.argv[1])), Handler)
    print("ready", flush=True)
    server.serve_forever()
