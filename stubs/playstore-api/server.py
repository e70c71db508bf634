#!/usr/bin/env python3
"""Stand-in for the Playstore API server, which can't be had here.

Usage: server.py PORT [DATA_FILE]

Binds 127.0.0.1:PORT. GET /source-settings?source=NAME answers the settings of that source from
DATA_FILE (a JSON object: source name -> settings; sources.json beside this file by default),
with every "{base}" in them made this server's address; an unknown source gets 404. Any other
path is a file of the data file's folder, such as the icons.
"""
import json
import os
import sys
from functools import partial
from http.server import SimpleHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlparse


class Handler(SimpleHTTPRequestHandler):
    def __init__(self, *args, data_file, **kwargs):
        self.data_file = data_file
        super().__init__(*args, directory=os.path.dirname(data_file), **kwargs)

    def do_GET(self):
        url = urlparse(self.path)
        if url.path != '/source-settings':
            return super().do_GET()

        source = parse_qs(url.query).get('source', [''])[0]
        with open(self.data_file, encoding='utf-8') as f:
            sources = json.load(f)
        if source not in sources:
            return self.send_error(404, f'Unknown source: {source}')

        base = f'http://127.0.0.1:{self.server.server_port}'
        body = json.dumps(sources[source]).replace('{base}', base).encode('utf-8')
        self.send_response(200)
        self.send_header('Content-Type', 'application/json; charset=utf-8')
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)


def main():
    port = int(sys.argv[1])
    data_file = os.path.abspath(sys.argv[2] if len(sys.argv) > 2
                                else os.path.join(os.path.dirname(__file__), 'sources.json'))
    server = ThreadingHTTPServer(('127.0.0.1', port), partial(Handler, data_file=data_file))
    print(f'Playstore API stand-in on http://127.0.0.1:{port}, data from {data_file}', flush=True)
    server.serve_forever()


if __name__ == '__main__':
    main()
