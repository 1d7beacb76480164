#!/usr/bin/env python3
"""Stand-in for the external address lookup server that MyIpManager asks after a connect, which
can't be reached from here.

Answers every GET with the JSON that MyIpJson reads, holding the caller's own address as "ip";
country, country_code and city are not known here and stay absent. It prints the port it listens
on, then logs each request on stderr.

    python3 stubs/myip/myip_server.py [port]      (default 8080; 0 picks a free port)

then set ExternalIpLookupUrl in the service's settings file to http://127.0.0.1:<port>/.
"""
import json
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer


class Lookup(BaseHTTPRequestHandler):
    def do_GET(self):
        body = json.dumps({"ip": self.client_address[0]}).encode()
        self.send_response(200)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


server = ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 8080), Lookup)
print(server.server_address[1], flush=True)
server.serve_forever()
