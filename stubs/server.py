#!/usr/bin/env python3
"""Stand-in for the election results web service and for a Flow server's preferences, which
can't be reached from here. It serves the data of a folder, re-read on every request:

  clients.json        [{"client_id": ..., "client_secret": ...}]   who may get a token
  races.json          {"page_size": N (optional cap on limit), "races": [race, ...]}
  delegates_YEAR.json a year's delegate counts
  preferences.json    [{"name": ..., "value": ...}]               the Flow preferences

Usage: server.py PORT DATA_FOLDER
"""
import json
import os
import secrets
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qsl, urlencode, urlsplit

DATA = sys.argv[2] if len(sys.argv) > 2 else os.path.join(os.path.dirname(__file__), "data")
tokens = set()


def load(name):
    path = os.path.join(DATA, name)
    if not os.path.exists(path):
        return None
    with open(path, encoding="utf-8") as f:
        return json.load(f)


def text(value):
    if isinstance(value, bool):
        return str(value).lower()
    return "" if value is None else str(value)


class Handler(BaseHTTPRequestHandler):
    def answer(self, status, body):
        data = json.dumps(body).encode()
        self.send_response(status)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_POST(self):
        if urlsplit(self.path).path != "/oauth/token":
            return self.answer(404, {"message": "Not found."})
        length = int(self.headers.get("Content-Length") or 0)
        form = dict(parse_qsl(self.rfile.read(length).decode()))
        pair = {"client_id": form.get("client_id"), "client_secret": form.get("client_secret")}
        if form.get("grant_type") != "client_credentials" or pair not in (load("clients.json") or []):
            return self.answer(401, {"message": "Client authentication failed."})
        token = secrets.token_hex(20)
        tokens.add(token)
        self.answer(200, {"access_token": token, "token_type": "Bearer", "expires_in": 3600})

    def do_GET(self):
        url = urlsplit(self.path)
        if url.path.rstrip("/").endswith("/preferences"):
            return self.answer(200, load("preferences.json") or [])
        auth = self.headers.get("Authorization", "")
        if not auth.startswith("Bearer ") or auth[len("Bearer "):] not in tokens:
            return self.answer(401, {"message": "Unauthenticated."})
        query = parse_qsl(url.query)
        if url.path == "/api/v3/races":
            return self.races(url.path, query)
        if url.path.startswith("/api/v3/delegates/"):
            year = url.path.rsplit("/", 1)[1]
            delegates = load("delegates_%s.json" % year) if year.isdigit() else None
            if delegates is None:
                return self.answer(404, {"message": "No delegate data for %s." % year})
            return self.answer(200, delegates)
        self.answer(404, {"message": "Not found."})

    def races(self, path, query):
        args = dict(query)
        data = load("races.json") or {}
        limit = int(args.get("limit", 100))
        if data.get("page_size"):
            limit = min(limit, int(data["page_size"]))
        page = int(args.get("page", 1))
        filters = {k: v for k, v in args.items() if k not in ("limit", "page")}
        found = [r for r in data.get("races", []) if all(text(r.get(k)) == v for k, v in filters.items())]
        next_url = None
        if page * limit < len(found):
            args["page"] = page + 1
            next_url = "http://%s%s?%s" % (self.headers["Host"], path, urlencode(args))
        self.answer(200, {"total": len(found), "data": found[(page - 1) * limit:page * limit], "next_page_url": next_url})

    def log_message(self, format, *args):
        pass


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
