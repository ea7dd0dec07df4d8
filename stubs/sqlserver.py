#!/usr/bin/env python3
"""Stand-in for SQL Server, for tests and the example only.

It speaks as much TDS 7.4 as System.Data.SqlClient needs for this project's SQL (PRELOGIN without
encryption, LOGIN7, SQL batches and sp_executesql RPC calls with NVarChar, VarChar and Int
parameters) and hands each statement to Python's sqlite3.  Each catalog is an in-memory sqlite
database built at start from src/Fluency/<Catalog>.sql and kept while the server runs.  Text compares
and LIKE-matches case-insensitively, as SQL Server's default collation does.

    python3 stubs/sqlserver.py [port]      (listens on 127.0.0.1, port 1433 by default)
"""
import os
import re
import socketserver
import sqlite3
import struct
import sys
import threading

HERE = os.path.dirname(os.path.abspath(__file__))
SCHEMA_DIR = os.path.join(HERE, '..', 'src', 'Fluency')
CATALOGS = ('Fluency', 'FluencyLists')
COLLATION = bytes([0x09, 0x04, 0xD0, 0x00, 0x34])  # SQL_Latin1_General_CP1_CI_AS, code page 1252
PACKET = 4096


def fold(text):
    return text.casefold() if isinstance(text, str) else text


def like(pattern, value):
    """SQL LIKE, matched case-insensitively; sqlite calls like(pattern, value) for `value LIKE pattern`."""
    if pattern is None or value is None:
        return None
    regex = ''.join('.*' if c == '%' else '.' if c == '_' else re.escape(c) for c in fold(pattern))
    return re.fullmatch(regex, fold(str(value)), re.S) is not None


def compare(a, b):
    a, b = fold(a), fold(b)
    return (a > b) - (a < b)


def to_sqlite(sql):
    """Adapts the T-SQL that the project uses: N'' literals, IDENTITY columns, case-insensitive text."""
    sql = re.sub(r"(?<![\w'])N'", "'", sql)
    sql = re.sub(r'\bINT\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)', 'INTEGER', sql, flags=re.I)
    return re.sub(r'\b(N?VARCHAR\s*\(\s*(?:\d+|MAX)\s*\))', r'\1 COLLATE CI', sql, flags=re.I)


def open_catalog(name):
    db = sqlite3.connect(':memory:', check_same_thread=False, isolation_level=None)
    db.create_collation('CI', compare)
    db.create_function('like', 2, like)
    with open(os.path.join(SCHEMA_DIR, name + '.sql'), encoding='utf-8-sig') as f:
        script = re.sub(r'--[^\n]*', '', f.read())
    for statement in re.split(r';\s*$', script, flags=re.M):
        if statement.strip():
            db.execute(to_sqlite(statement))
    return db


DATABASES = {}
LOCK = threading.Lock()


def b_varchar(text):
    data = text.encode('utf-16-le')
    return bytes([len(text)]) + data


def us_varchar(text):
    return struct.pack('<H', len(text)) + text.encode('utf-16-le')


def done(token, status, cmd, count):
    return struct.pack('<BHHQ', token, status, cmd, count)


def error_token(number, message):
    body = struct.pack('<IBB', number, 1, 16) + us_varchar(message) + b_varchar('sqlserver.py') + b_varchar('') + struct.pack('<I', 1)
    return struct.pack('<BH', 0xAA, len(body)) + body


def result_set(cursor, rows):
    """COLMETADATA and ROW tokens: integers as bigint, everything else as nvarchar."""
    names = [d[0] for d in cursor.description]
    kinds = []
    for i in range(len(names)):
        values = [r[i] for r in rows if r[i] is not None]
        if values and all(isinstance(v, int) for v in values):
            kinds.append('int')
        else:
            kinds.append('text')
    out = bytearray(struct.pack('<BH', 0x81, len(names)))
    for name, kind in zip(names, kinds):
        out += struct.pack('<IH', 0, 0x0001)
        if kind == 'int':
            out += bytes([0x26, 8])
        else:
            out += bytes([0xE7]) + struct.pack('<H', 8000) + COLLATION
        out += b_varchar(name)
    for row in rows:
        out.append(0xD1)
        for value, kind in zip(row, kinds):
            if kind == 'text':
                if value is None:
                    out += b'\xff\xff'
                else:
                    data = str(value).encode('utf-16-le')
                    out += struct.pack('<H', len(data)) + data
            elif value is None:
                out.append(0)
            else:
                out += bytes([8]) + struct.pack('<q', value)
    return bytes(out)


class Reader:
    def __init__(self, data, pos=0):
        self.data, self.pos = data, pos

    def take(self, n):
        chunk = self.data[self.pos:self.pos + n]
        self.pos += n
        return chunk

    def unpack(self, fmt):
        return struct.unpack(fmt, self.take(struct.calcsize(fmt)))[0]

    def value(self):
        """One RPC parameter's TYPE_INFO and value."""
        kind = self.unpack('<B')
        if kind == 0x26:  # INTN
            self.take(1)
            size = self.unpack('<B')
            return int.from_bytes(self.take(size), 'little', signed=True) if size else None
        if kind in (0xE7, 0xA7):  # NVARCHAR, BIGVARCHAR
            maxlen = self.unpack('<H')
            self.take(5)
            if maxlen == 0xFFFF:  # PLP
                if self.unpack('<Q') == 0xFFFFFFFFFFFFFFFF:
                    return None
                data = bytearray()
                while True:
                    size = self.unpack('<I')
                    if size == 0:
                        break
                    data += self.take(size)
            else:
                size = self.unpack('<H')
                if size == 0xFFFF:
                    return None
                data = self.take(size)
            return bytes(data).decode('utf-16-le' if kind == 0xE7 else 'cp1252')
        raise ValueError('parameter type 0x%02X is not supported' % kind)


class Session(socketserver.BaseRequestHandler):
    def read_message(self):
        message = bytearray()
        while True:
            header = self.recv_exact(8)
            if header is None:
                return None, None
            kind, status, length = struct.unpack('>BBH', header[:4])
            message += self.recv_exact(length - 8) or b''
            if status & 0x01:
                return kind, bytes(message)

    def recv_exact(self, n):
        data = b''
        while len(data) < n:
            chunk = self.request.recv(n - len(data))
            if not chunk:
                return None
            data += chunk
        return data

    def send(self, payload):
        chunks = [payload[i:i + PACKET - 8] for i in range(0, len(payload), PACKET - 8)] or [b'']
        for i, chunk in enumerate(chunks):
            status = 0x01 if i == len(chunks) - 1 else 0x00
            self.request.sendall(struct.pack('>BBHHBB', 0x04, status, len(chunk) + 8, 0, (i + 1) % 256, 0) + chunk)

    def handle(self):
        self.db = None
        while True:
            kind, message = self.read_message()
            if kind is None:
                return
            if kind == 0x12:
                self.send(self.prelogin())
            elif kind == 0x10:
                self.send(self.login(message))
            elif kind == 0x01:
                skip = struct.unpack('<I', message[:4])[0]
                self.send(self.execute(message[skip:].decode('utf-16-le'), {}, False))
            elif kind == 0x03:
                self.send(self.rpc(message))

    def prelogin(self):
        options = [(0, bytes([11, 0, 0, 0, 0, 0])), (1, bytes([2])), (2, b'\x00'), (4, b'\x00')]
        offset, head, body = 5 * len(options) + 1, b'', b''
        for token, data in options:
            head += struct.pack('>BHH', token, offset + len(body), len(data))
            body += data
        return head + b'\xff' + body

    def login(self, message):
        offset, length = struct.unpack('<HH', message[68:72])
        catalog = message[offset:offset + 2 * length].decode('utf-16-le') or CATALOGS[0]
        self.db = DATABASES.get(catalog.lower())
        if self.db is None:
            return error_token(4060, 'Cannot open database "%s" requested by the login.' % catalog) + done(0xFD, 0x02, 0, 0)
        env_db = b'\x01' + b_varchar(catalog) + b_varchar('master')
        env_collation = b'\x07' + bytes([5]) + COLLATION + b'\x00'
        ack = struct.pack('<B', 1) + bytes([0x74, 0, 0, 4]) + b_varchar('sqlserver.py') + bytes([11, 0, 0, 0])
        out = b''
        for token, body in ((0xE3, env_db), (0xE3, env_collation), (0xAD, ack)):
            out += struct.pack('<BH', token, len(body)) + body
        return out + done(0xFD, 0, 0, 0)

    def rpc(self, message):
        r = Reader(message, struct.unpack('<I', message[:4])[0])
        name_length = r.unpack('<H')
        if name_length == 0xFFFF:
            proc = r.unpack('<H')
            name = 'sp_executesql' if proc == 10 else str(proc)
        else:
            name = r.take(2 * name_length).decode('utf-16-le')
        r.take(2)
        values = []
        try:
            while r.pos < len(message):
                pname = r.take(2 * r.unpack('<B')).decode('utf-16-le')
                r.take(1)
                values.append((pname, r.value()))
        except ValueError as e:
            return error_token(8009, str(e)) + done(0xFE, 0x02, 0, 0)
        if name.lower() != 'sp_executesql' or not values:
            return error_token(2812, "Could not find stored procedure '%s'." % name) + done(0xFE, 0x02, 0, 0)
        params = {pname.lstrip('@'): value for pname, value in values[2:]}
        return self.execute(values[0][1], params, True) + struct.pack('<Bi', 0x79, 0) + done(0xFE, 0, 0xE0, 0)

    def execute(self, sql, params, in_proc):
        token, more = (0xFF, 0x01) if in_proc else (0xFD, 0)
        try:
            with LOCK:
                cursor = self.db.execute(to_sqlite(sql), params)
                rows = cursor.fetchall() if cursor.description else None
        except sqlite3.Error as e:
            return error_token(50000, str(e)) + done(token, more | 0x02, 0, 0)
        if rows is not None:
            return result_set(cursor, rows) + done(token, more | 0x10, 0xC1, len(rows))
        return done(token, more | 0x10, 0xC3, max(cursor.rowcount, 0))


class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True


def main():
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 1433
    for name in CATALOGS:
        DATABASES[name.lower()] = open_catalog(name)
    with Server(('127.0.0.1', port), Session) as server:
        print('sqlserver.py listening on 127.0.0.1:%d' % port, flush=True)
        server.serve_forever()


if __name__ == '__main__':
    main()
