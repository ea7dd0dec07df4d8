#!/usr/bin/env python3
"""Stand-in for the web translation services, for tests and the example only.

It translates word by word from the small glossary below (a word it does not hold passes through
unchanged; a language pair it holds no words for is an error) and answers, as each service does:
  - the Google AJAX language API:  GET /ajax/services/language/translate?v=1.0&langpair=FROM|TO&q=TEXT
  - Microsoft Translator v2 HTTP:  GET /v2/Http.svc/Translate?appId=...&text=...&from=...&to=...
  - SYSTRAN SOAP API 5.1:          POST (any path) Translate queues a job, GetInfo returns it.
Requests in proxy form (the whole URL in the request line) are answered the same way, so the
clients reach it through http_proxy=http://127.0.0.1:8080.

    python3 stubs/translator.py [port]      (listens on 127.0.0.1, port 8080 by default)
"""
import itertools
import json
import re
import sys
import threading
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit
from xml.sax.saxutils import escape

GLOSSARY = {
    ('en', 'fr'): {'hello': 'bonjour', 'world': 'monde', 'the': 'le', 'cat': 'chat', 'black': 'noir',
                   'house': 'maison', 'good': 'bon', 'morning': 'matin', 'my': 'mon', 'friend': 'ami'},
    ('en', 'es'): {'hello': 'hola', 'world': 'mundo', 'the': 'el', 'cat': 'gato', 'black': 'negro',
                   'house': 'casa', 'good': 'bueno', 'morning': 'mañana', 'my': 'mi', 'friend': 'amigo'},
    ('en', 'de'): {'hello': 'hallo', 'world': 'welt', 'the': 'die', 'cat': 'katze', 'black': 'schwarz',
                   'house': 'haus', 'good': 'gut', 'morning': 'morgen', 'my': 'mein', 'friend': 'freund'},
    ('fr', 'en'): {'bonjour': 'hello', 'monde': 'world', 'le': 'the', 'chat': 'cat', 'noir': 'black',
                   'maison': 'house', 'bon': 'good', 'matin': 'morning', 'mon': 'my', 'ami': 'friend'},
}
SOAP_NS = 'http://schemas.xmlsoap.org/soap/envelope/'
SYSTRAN_NS = 'http://www.systransoft.com/soap/api/5.1'
JOBS = {}
JOB_IDS = itertools.count(1)
LOCK = threading.Lock()


def translate(source, target, text):
    """The text word by word, or None when the pair is unknown."""
    words = GLOSSARY.get((source.lower(), target.lower()))
    if words is None:
        return None

    def one(match):
        word = match.group(0)
        found = words.get(word.lower(), word)
        return found.capitalize() if word[0].isupper() and found is not word else found
    return re.sub(r'[^\W\d_]+', one, text)


class Handler(BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'

    def reply(self, status, body, content_type):
        data = body.encode('utf-8')
        self.send_response(status)
        self.send_header('Content-Type', content_type + '; charset=utf-8')
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        url = urlsplit(self.path)
        query = {k: v[0] for k, v in parse_qs(url.query, keep_blank_values=True).items()}
        if url.path.endswith('/ajax/services/language/translate'):
            source, _, target = query.get('langpair', '').partition('|')
            text = translate(source, target, query.get('q', ''))
            if text is None:
                body = '{"responseData": null, "responseDetails": "invalid translation language pair", "responseStatus": 400}'
            else:
                quoted = json.dumps(text, ensure_ascii=False).replace('<', '\\u003c').replace('>', '\\u003e')
                body = '{"responseData": {"translatedText":%s}, "responseDetails": null, "responseStatus": 200}' % quoted
            self.reply(200, body, 'text/javascript')
        elif url.path.endswith('/v2/Http.svc/Translate'):
            text = translate(query.get('from', ''), query.get('to', ''), query.get('text', ''))
            if text is None:
                self.reply(400, '<html><body>ArgumentOutOfRangeException: invalid language pair</body></html>', 'text/html')
            else:
                self.reply(200, '<string xmlns="http://schemas.microsoft.com/2003/10/Serialization/">%s</string>' % escape(text), 'application/xml')
        else:
            self.reply(404, 'not found', 'text/plain')

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get('Content-Length', 0)))
        action = self.headers.get('SOAPAction', '').strip('"')
        try:
            request = ET.fromstring(body).find('{%s}Body/{%s}systranApiRequest' % (SOAP_NS, SYSTRAN_NS))
            options = {o.get('name'): o.text or '' for o in request.iter('{%s}option' % SYSTRAN_NS)}
        except (ET.ParseError, AttributeError):
            return self.reply(400, 'bad SOAP request', 'text/plain')
        if action.endswith('/Translate'):
            source, _, target = options.get('lp', '').partition('_')
            text = translate(source, target, options.get('input_text', ''))
            with LOCK:
                job = str(next(JOB_IDS))
                JOBS[job] = {'output_text': text} if text is not None else {'error': 'unsupported language pair'}
            answer = {'requestid': job, 'status': '1'}
        elif action.endswith('/GetInfo'):
            with LOCK:
                result = JOBS.pop(options.get('requestid'), {'error': 'unknown request'})
            # a finished job reports status 100; a failed one reports its error alone
            answer = dict(result, status='100') if 'output_text' in result else result
        else:
            return self.reply(500, 'unknown SOAPAction', 'text/plain')
        options_xml = ''.join('<option name="%s">%s</option>' % (k, escape(v)) for k, v in answer.items())
        self.reply(200, '<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="%s"><soap:Body>'
                        '<systranApiResponse xmlns="%s">%s</systranApiResponse></soap:Body></soap:Envelope>'
                   % (SOAP_NS, SYSTRAN_NS, options_xml), 'text/xml')

    def log_message(self, *args):
        pass


def main():
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8080
    server = ThreadingHTTPServer(('127.0.0.1', port), Handler)
    print('translator.py listening on 127.0.0.1:%d' % port, flush=True)
    server.serve_forever()


if __name__ == '__main__':
    main()
