# Stand-in for the ads-config server: used as the HTTP proxy on 127.0.0.1, it answers every GET
# with the sample schedule ads.xml beside it. Usage: python3 stubs/ads_config_server.py [PORT]
import http.server, pathlib, sys

body = (pathlib.Path(__file__).parent / "ads.xml").read_bytes()


class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        self.send_response(200)
        self.send_header("Content-Type", "text/xml")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


http.server.HTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 8080), Handler).serve_forever()
