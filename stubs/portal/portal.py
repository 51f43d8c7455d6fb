#!/usr/bin/env python3
"""Stand-in for the RMM portal's .asp pages that IPScanner posts to, a plain web server on
127.0.0.1 (a server that commands other machines is not rebuilt).

  tfr_wppvipscanputdata.asp     keeps the posted schedule of a range (its credentials by resource type)
  tfr_wppvipscandeldata.asp     removes the schedule of the posted range
  tfr_wppvipscangetalldata.asp  returns every schedule it holds, in the XML ScheduleManager reads
  tfr_wpipscannerdetails.asp    update check of IPScanner itself   } from the versions file:
  tfr_wpagntsetupchk.asp        update check of an agent's setup   } "1|version|md5|url1|url2"
                                                                     when it holds a newer version
Schedules are kept in a JSON file, so they outlive a restart.

  portal.py --port 8765 --store schedules.json --versions versions.ini
"""
import argparse
import configparser
import json
import os
import re
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.sax.saxutils import escape


def load(path):
    if os.path.exists(path):
        with open(path) as f:
            return json.load(f)
    return []


def save(path, schedules):
    with open(path, 'w') as f:
        json.dump(schedules, f, indent=1)


def text(root, tag):
    node = root.find(tag)
    return (node.text or '').strip() if node is not None else ''


def number(version):
    digits = re.sub(r'\D', '', version or '')
    return int(digits) if digits else 0


class Portal(BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers.get('Content-Length', 0))).decode('utf-8', 'replace')
        page = self.path.split('?')[0].rsplit('/', 1)[-1].lower()
        handler = {
            'tfr_wppvipscanputdata.asp': self.put,
            'tfr_wppvipscandeldata.asp': self.delete,
            'tfr_wppvipscangetalldata.asp': self.get_all,
            'tfr_wpipscannerdetails.asp': self.scanner_update,
            'tfr_wpagntsetupchk.asp': self.setup_update,
        }.get(page)
        if handler is None:
            self.send_error(404)
            return
        reply = handler(ET.fromstring(body)).encode('utf-8')
        self.send_response(200)
        self.send_header('Content-Type', 'text/xml; charset=utf-8')
        self.send_header('Content-Length', str(len(reply)))
        self.end_headers()
        self.wfile.write(reply)

    def put(self, root):
        schedule = {
            'ipfrom': text(root, 'ipfrom'), 'ipto': text(root, 'ipto'),
            'credentials': [{'restype': r.get('type'), 'username': text(r, 'username'), 'pwd': text(r, 'password')}
                            for r in root.iter('restype')],
        }
        stamp = root.find('timestampid')
        if stamp is not None:
            schedule.update(timestamp=stamp.get('id'), mode=text(stamp, 'mode'), interval=text(stamp, 'interval'),
                            starttime=text(stamp, 'starttime'), weekdays=text(stamp, 'weekdays'))
        schedules = [s for s in load(self.server.store) if (s['ipfrom'], s['ipto']) != (schedule['ipfrom'], schedule['ipto'])]
        save(self.server.store, schedules + [schedule])
        return '1'

    def delete(self, root):
        schedules = load(self.server.store)
        kept = [s for s in schedules if (s['ipfrom'], s['ipto']) != (text(root, 'ipfrom'), text(root, 'ipto'))]
        save(self.server.store, kept)
        return '1'

    def get_all(self, root):
        details = ''
        for s in load(self.server.store):
            credentials = ''.join('<credential><restype>%s</restype><username>%s</username><pwd>%s</pwd></credential>'
                                  % (escape(c['restype'] or ''), escape(c['username']), escape(c['pwd'])) for c in s['credentials'])
            details += '<dtl><ipfrom>%s</ipfrom><ipto>%s</ipto>%s</dtl>' % (escape(s['ipfrom']), escape(s['ipto']), credentials)
        return '<wppvipscangetalldata>%s</wppvipscangetalldata>' % details

    def offer(self, name, current):
        versions = configparser.ConfigParser()
        versions.read(self.server.versions)
        if versions.has_section(name) and number(versions[name].get('version')) > number(current):
            v = versions[name]
            return '1|%s|%s|%s|%s' % (v.get('version', ''), v.get('md5', ''), v.get('url1', ''), v.get('url2', ''))
        return '0||||'

    def scanner_update(self, root):
        return self.offer('IPScanner', text(root, 'ipscancurrver'))

    def setup_update(self, root):
        return self.offer(text(root, 'agttype'), text(root, 'maxver'))

    def log_message(self, format, *args):
        pass


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument('--port', type=int, default=8765)
    parser.add_argument('--store', default='schedules.json')
    parser.add_argument('--versions', default='versions.ini')
    args = parser.parse_args()
    server = ThreadingHTTPServer(('127.0.0.1', args.port), Portal)
    server.store, server.versions = args.store, args.versions
    server.serve_forever()


if __name__ == '__main__':
    main()
