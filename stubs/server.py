#!/usr/bin/env python3
"""Stand-in for the Hunan cable TV (湖南有线) web API that elveto reads its guide from.

It serves, on 127.0.0.1 only, the three calls the program makes, computed from the
request and from guide.json beside it (categories, their channels, a day's programmes):
  /hunanyx-api/api/v1/live/livecate.json          the categories
  /hunanyx-api/api/v1/live/channel-epg.json       a category's channels, a channel's programmes
  /b2b-hnyx/live/getPlayUrl_security.json         a channel's live play URL with its token
Usage: python3 server.py [PORT]; 0 or none takes a free port. It prints the port it listens on.
"""
import hashlib
import json
import os
import sys
from datetime import datetime
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

with open(os.path.join(os.path.dirname(os.path.abspath(__file__)), "guide.json"), encoding="utf-8") as f:
    CATEGORIES = json.load(f)


def answer(body, code=200):
    return {"responseHeader": {"code": code}, "responseBody": body}


class Handler(BaseHTTPRequestHandler):
    def play_code(self, channel):
        return "http://%s/skcc/live/%s/index.m3u8" % (self.headers["Host"], channel["channelCode"])

    def programmes(self, channel, date):
        day, now = datetime.strptime(date, "%Y%m%d"), datetime.now()
        return [{"title": title, "startTime": start, "endTime": end,
                 "flag": "0" if day.replace(hour=int(end[:2]), minute=int(end[3:])) <= now else "1"}
                for start, end, title in channel["schedule"]]

    def epg(self, query):
        category = next((c for c in CATEGORIES if c["channel_en"] == query.get("type")), None)
        if category is None:
            return answer(None, 404)
        channels = category["channels"]
        if not channels:
            return answer({"list": [], "channels": []})
        channel_id = query.get("channelId", "")
        channel = next((c for c in channels if channel_id in ("", c["channelCode"])), None)
        if channel is None:
            return answer(None, 404)
        try:
            programmes = self.programmes(channel, query.get("date", ""))
        except ValueError:
            return answer(None, 400)
        if query.get("scope") == "1":
            return answer({"list": programmes})
        return answer({"list": [{"channelName": c["channelName"], "playCode": self.play_code(c),
                                 "channelCode": c["channelCode"]} for c in channels],
                       "channels": programmes})

    def play_url(self, query):
        channel = next((c for category in CATEGORIES for c in category["channels"]
                        if c["channelCode"] == query.get("channelId")), None)
        if channel is None:
            return {"response": answer(None, 404)}
        signed = "|".join(query.get(k, "") for k in ("channelId", "timestamp", "sign", "openId"))
        token = "auth_key=%s-%s" % (query.get("timestamp", ""), hashlib.md5(signed.encode()).hexdigest())
        return {"response": answer(self.play_code(channel) + "?" + token)}

    def do_GET(self):
        url = urlsplit(self.path)
        query = {k: v[0] for k, v in parse_qs(url.query, keep_blank_values=True).items()}
        route = {"/hunanyx-api/api/v1/live/livecate.json":
                     lambda q: answer([{"channel_ch": c["channel_ch"], "channel_en": c["channel_en"]} for c in CATEGORIES]),
                 "/hunanyx-api/api/v1/live/channel-epg.json": self.epg,
                 "/b2b-hnyx/live/getPlayUrl_security.json": self.play_url}.get(url.path)
        if route is None:
            self.send_error(404)
            return
        body = json.dumps(route(query), ensure_ascii=False).encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "application/json;charset=UTF-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


if __name__ == "__main__":
    server = ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 0), Handler)
    print(server.server_address[1], flush=True)
    server.serve_forever()
