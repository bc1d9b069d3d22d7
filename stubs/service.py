#!/usr/bin/env python3
"""Stand-in for the vendor's web service (not vendor code), one small HTTP server on 127.0.0.1:
- /ws/rest?method=ds.*  the REST API that Webservices calls (accounts, devices, credentials; kept in memory),
- /profile?start|next=ID&max=N[&personal=1][&dsnet=1]  the profile feed that Reader pages through, answered
  in the XML Parser reads, from a journal file of add/upd/delete/deleteall entries (stubs/profiles.xml),
- /download/NAME  the files in stubs/download/ (the software update), sent slowly so progress can be seen, with a
  second's stall after the first part, as a busy line has.
Usage: service.py [PORT [PROFILES.xml]]; PORT 0 picks a free port. Prints the port, then serves.
"""
import hashlib, os, sys, time, threading
import xml.etree.ElementTree as ET
from http.server import ThreadingHTTPServer, BaseHTTPRequestHandler
from urllib.parse import urlsplit, parse_qs

HERE = os.path.dirname(os.path.abspath(__file__))
PROFILES = sys.argv[2] if len(sys.argv) > 2 else os.path.join(HERE, "profiles.xml")
users, devices, lock = {}, {}, threading.Lock()  # email -> {password, code, creds}; uuid -> {sig, code}
# Journal ids count on from this run's start time, so a database filled from an earlier run fetches this journal whole.
BASE = int(time.time() * 1000)


class Fail(Exception):
    pass


def user_by_code(code):
    u = next((u for u in users.values() if u["code"] == code), None)
    if not u:
        raise Fail(417, "The user code does not exist.")
    return u


def device(q):
    d = devices.get(q.get("uuid", ""))
    if not d:
        raise Fail(406, "The UUID does not exist.")
    if d["sig"] != q.get("sig"):
        raise Fail(414, "Signature does not match the device.")
    return d


def rest(q, rsp):
    m = q.get("method", "")
    if m == "ds.test.echo":
        ET.SubElement(rsp, "echo").text = q.get("param", "")
    elif m == "ds.user.create":
        email = q.get("email", "").lower()
        if "@" not in email:
            raise Fail(301, "Invalid email address.")
        if email in users:
            raise Fail(401, "The email address is already in use.")
        users[email] = {"password": q.get("password", ""), "code": hashlib.sha1(email.encode()).hexdigest()[:12], "creds": []}
        ET.SubElement(ET.SubElement(rsp, "user"), "user_code").text = users[email]["code"]
    elif m == "ds.user.get":
        if "email" in q:
            u = users.get(q["email"].lower())
            if not u:
                raise Fail(402, "The email address does not exist.")
            if u["password"] != q.get("password"):
                raise Fail(407, "Wrong password.")
        else:
            u = user_by_code(device(q)["code"])
        ET.SubElement(ET.SubElement(rsp, "user"), "user_code").text = u["code"]
    elif m == "ds.device.add":
        user_by_code(q.get("user_code", ""))
        if not q.get("uuid") or not q.get("sig"):
            raise Fail(414, "Please provide a correct Partner_ID or UUID.")
        devices[q["uuid"]] = {"sig": q["sig"], "code": q["user_code"]}
        d = ET.SubElement(rsp, "device")
        ET.SubElement(d, "uuid").text, ET.SubElement(d, "user_code").text = q["uuid"], q["user_code"]
    elif m.startswith("ds.credential."):
        if device(q)["code"] != q.get("user_code"):
            raise Fail(420, "Device does not belong to the user.")
        creds, p = user_by_code(q["user_code"])["creds"], q.get("provider_id", "")
        if m.endswith(".check"):
            ET.SubElement(ET.SubElement(rsp, "credential"), "result").text = str(p in creds).lower()
        elif m.endswith(".create") and p not in creds:
            creds.append(p)
        elif m.endswith(".delete"):
            if p not in creds:
                raise Fail(404, "The credential for this email address is invalid.")
            creds.remove(p)
    else:
        raise Fail(500, "Unknown method " + m)


def feed(q):
    """Journal entries after the position (start or next); a personal/dsnet entry only with its flag or none."""
    root = ET.parse(PROFILES).getroot()
    pos, n = int(q.get("next") or q.get("start") or 0), int(q.get("max", 0))
    flag = "personal" if "personal" in q else "dsnet" if "dsnet" in q else None
    left = [(i, e) for i, e in enumerate(root, BASE) if i > pos and (not flag or e.get("set") in (None, flag))]
    page = left[:min(n, int(root.get("page", 1000)))]
    last = page[-1][0] if page else pos  # max=0 asks for the count only
    out = ET.Element("profiles", id=str(last), count=str(len(page) if n else len(left)), total=str(len(left)),
                     next=str(last) if page and len(left) > len(page) else "")
    for _, e in page:
        out.append(ET.Element(e.tag, {k: v for k, v in e.items() if k != "set"}))
    return out


class Handler(BaseHTTPRequestHandler):
    def send(self, code, body, ctype="text/xml"):
        self.send_response(code)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        for i in range(0, len(body), 256):  # a slow line: the client sees the body arrive in parts
            self.wfile.write(body[i:i + 256])
            self.wfile.flush()
            if ctype != "text/xml":
                time.sleep(1 if i == 0 else 0.03)

    def do_GET(self):
        url = urlsplit(self.path)
        q = {k: v[0] for k, v in parse_qs(url.query, keep_blank_values=True).items()}
        if url.path == "/ws/rest":
            rsp = ET.Element("rsp", status="ok")
            with lock:
                try:
                    rest(q, rsp)
                except Fail as f:
                    rsp = ET.Element("rsp", status="fail")
                    ET.SubElement(rsp, "err", code=str(f.args[0]), msg=f.args[1])
            self.send(200, ET.tostring(rsp))
        elif url.path == "/profile":
            self.send(200, ET.tostring(feed(q)))
        elif url.path.startswith("/download/") and os.path.isfile(os.path.join(HERE, "download", os.path.basename(url.path))):
            with open(os.path.join(HERE, "download", os.path.basename(url.path)), "rb") as f:
                self.send(200, f.read(), "application/octet-stream")
        else:
            self.send(404, b"not found", "text/plain")


if __name__ == "__main__":
    server = ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1] if len(sys.argv) > 1 else 8765)), Handler)
    print(server.server_address[1], flush=True)
    server.serve_forever()
