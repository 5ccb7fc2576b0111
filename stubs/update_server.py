#!/usr/bin/env python3
# Stand-in for VelleMex's update server (AppSettings.URLBin / URLTxt), which can't be had here:
# serves the files of a folder on 127.0.0.1 (BinLog/ for the lists, VelleMex/ for the files that
# the update downloads), with Content-Length. lc.txt, the licence list, stands for the licence
# server and is always refused (HTTP 403), whatever the folder holds.
# Usage: update_server.py PORT FOLDER
import functools
import http.server
import sys


class Handler(http.server.SimpleHTTPRequestHandler):
    def send_head(self):
        if self.path.split('?')[0].endswith('/lc.txt'):
            self.send_error(403, 'Licence refused')
            return None
        return super().send_head()

    def log_message(self, *args):
        pass


if __name__ == '__main__':
    handler = functools.partial(Handler, directory=sys.argv[2])
    http.server.ThreadingHTTPServer(('127.0.0.1', int(sys.argv[1])), handler).serve_forever()
