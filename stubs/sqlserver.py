#!/usr/bin/env python3
"""Stand-in for Microsoft SQL Server: a small TDS 7.4 server on 127.0.0.1 that hands each statement
to SQLite. Every stubs/sql/NAME.sql script makes one database NAME (an SQLite file under run/sql,
made anew at start). It answers pre-login without encryption, checks the login against its own
user, runs SQL batches and sp_executesql RPCs, returns typed columns (int, float, text, datetime)
and SQL Server errors, and serves MARS sessions (SMUX). The SQL dialect the modules use is mapped
to SQLite: USE, three-part names, sys.databases, db.sys.tables, LEFT."""
import argparse, datetime, glob, os, re, socket, sqlite3, struct, threading

HERE = os.path.dirname(os.path.abspath(__file__))
DBDIR = os.path.join(HERE, 'run', 'sql')
DATABASES = {}  # name -> file


def make_databases():
    os.makedirs(DBDIR, exist_ok=True)
    for script in sorted(glob.glob(os.path.join(HERE, 'sql', '*.sql'))):
        name = os.path.splitext(os.path.basename(script))[0]
        path = os.path.join(DBDIR, name + '.db')
        if os.path.exists(path):
            os.remove(path)
        con = sqlite3.connect(path)
        with open(script, encoding='utf-8') as f:
            con.executescript(f.read())
        con.commit()
        con.close()
        DATABASES[name] = path


class SqlError(Exception):
    def __init__(self, number, message, klass=16):
        super().__init__(message)
        self.number, self.klass = number, klass


# ---------------------------------------------------------------- SQL dialect

def translate(sql, session):
    # SQL Server refuses an empty IN list, which SQLite takes.
    if re.search(r'\bIN\s*\(\s*\)', sql, re.I):
        raise SqlError(102, "Incorrect syntax near ')'.", 15)

    def schema(name):
        name = name.strip('[]')
        return 'main' if name.lower() == session.name.lower() else '"%s"' % name

    def three_part(m):
        return '%s.%s' % (schema(m.group(1)), m.group(3))
    sql = re.sub(r'(\[[^\]]+\]|\w+)\.sys\.tables\b',
                 lambda m: "(SELECT name, 'U' AS type FROM %s.sqlite_master WHERE type = 'table') AS tables" % schema(m.group(1)), sql, flags=re.I)
    # LEFT is a keyword of SQLite (LEFT JOIN), so the function gets another name.
    sql = re.sub(r'\bLEFT\s*\(', 'SQL_LEFT(', sql, flags=re.I)
    sql = re.sub(r'(\[[^\]]+\]|\b\w+)\.(\[[^\]]+\]|\w+)\.(\[[^\]]+\]|\w+)', three_part, sql)
    return sql


def left(s, n):
    return None if s is None else str(s)[:n]


class Database:
    """The SQLite connection of one client connection; the current database is 'main'."""

    def __init__(self, name):
        self.con = None
        self.use(name)

    def use(self, name):
        match = [d for d in DATABASES if d.lower() == name.lower()]
        if not match:
            raise SqlError(911, "Database '%s' does not exist. Make sure that the name is entered correctly." % name)
        if self.con:
            self.con.close()
        self.name = match[0]
        self.con = sqlite3.connect(DATABASES[self.name], check_same_thread=False)
        self.con.create_function('SQL_LEFT', 2, left)
        self.con.create_function('ISNULL', 2, lambda a, b: b if a is None else a)
        for other, path in DATABASES.items():
            if other != self.name:
                self.con.execute('ATTACH DATABASE ? AS "%s"' % other, (path,))
        self.con.execute("ATTACH DATABASE ':memory:' AS sys")
        self.con.execute('CREATE TABLE sys.databases (name TEXT)')
        self.con.executemany('INSERT INTO sys.databases VALUES (?)', [(d,) for d in DATABASES])

    def run(self, sql, params=()):
        """Gives a list of (columns, rows) or (None, rowcount) per statement."""
        m = re.match(r'^\s*USE\s+(\[[^\]]+\]|\S+)\s*;?\s*$', sql, re.I)
        if m:
            self.use(m.group(1)[1:-1].replace(']]', ']') if m.group(1).startswith('[') else m.group(1))
            return [('use', self.name)]
        try:
            cur = self.con.execute(translate(sql, self), params)
            if cur.description is None:
                return [(None, cur.rowcount)]
            return [([d[0] for d in cur.description], cur.fetchall())]
        except sqlite3.Error as e:
            text = str(e)
            if 'no such table' in text:
                raise SqlError(208, "Invalid object name '%s'." % text.split(':', 1)[1].strip())
            if 'no such column' in text:
                raise SqlError(207, "Invalid column name '%s'." % text.split(':', 1)[1].strip())
            raise SqlError(102, "Incorrect syntax: " + text, 15)


# ---------------------------------------------------------------- TDS encoding

def us(s):
    b = s.encode('utf-16-le')
    return struct.pack('<H', len(s)) + b


def bs(s):
    return struct.pack('<B', len(s)) + s.encode('utf-16-le')


COLLATION = bytes([0x09, 0x04, 0xD0, 0x00, 0x34])
DATE_RE = re.compile(r'^\d{4}-\d{2}-\d{2}([ T]\d{2}:\d{2}(:\d{2}(\.\d+)?)?)?$')


def column_type(values):
    kind = None
    for v in values:
        if v is None:
            continue
        if isinstance(v, bool) or isinstance(v, int):
            k = 'int' if -2**31 <= v < 2**31 else 'bigint'
            kind = 'bigint' if kind == 'bigint' or k == 'bigint' else (kind if kind == 'float' else k)
        elif isinstance(v, float):
            kind = 'float' if kind in (None, 'int', 'bigint', 'float') else kind
        elif isinstance(v, str) and DATE_RE.match(v) and kind in (None, 'datetime'):
            kind = 'datetime'
        else:
            kind = 'text'
    return kind or 'text'


def colmetadata(names, kinds):
    out = b'\x81' + struct.pack('<H', len(names))
    for name, kind in zip(names, kinds):
        out += struct.pack('<IH', 0, 0x0009)  # user type, flags: nullable, updatable unknown
        if kind == 'int':
            out += b'\x26\x04'
        elif kind == 'bigint':
            out += b'\x26\x08'
        elif kind == 'float':
            out += b'\x6D\x08'
        elif kind == 'datetime':
            out += b'\x6F\x08'
        else:
            out += b'\xE7' + struct.pack('<H', 8000) + COLLATION
        out += bs(name or '')
    return out


def value(v, kind):
    if kind in ('int', 'bigint'):
        size = 4 if kind == 'int' else 8
        return b'\x00' if v is None else bytes([size]) + int(v).to_bytes(size, 'little', signed=True)
    if kind == 'float':
        return b'\x00' if v is None else b'\x08' + struct.pack('<d', float(v))
    if kind == 'datetime':
        if v is None:
            return b'\x00'
        d = datetime.datetime.fromisoformat(v.replace('T', ' '))
        delta = d - datetime.datetime(1900, 1, 1)
        ticks = round((delta.seconds + delta.microseconds / 1e6) * 300)
        return b'\x08' + struct.pack('<iI', delta.days, ticks)
    if v is None:
        return b'\xff\xff'
    b = str(v).encode('utf-16-le')[:8000]
    return struct.pack('<H', len(b)) + b


def done(status=0, count=0, token=0xFD):
    return struct.pack('<BHHQ', token, status, 0xC1, count)


def error(number, message, klass=16, state=1):
    body = struct.pack('<iBB', number, state, klass) + us(message) + bs('STANDIN') + bs('') + struct.pack('<i', 1)
    return b'\xAA' + struct.pack('<H', len(body)) + body


def envchange(kind, new, old):
    body = bytes([kind]) + bs(new) + bs(old)
    return b'\xE3' + struct.pack('<H', len(body)) + body


def results(sets):
    out = b''
    for i, (cols, rows) in enumerate(sets):
        more = 0x0001 if i < len(sets) - 1 else 0
        if cols == 'use':
            out += envchange(1, rows, 'master') + done(more)
        elif cols is None:
            out += done(0x0010 | more, max(rows, 0))
        else:
            kinds = [column_type([r[c] for r in rows]) for c in range(len(cols))]
            out += colmetadata(cols, kinds)
            for r in rows:
                out += b'\xD1' + b''.join(value(r[c], kinds[c]) for c in range(len(cols)))
            out += done(0x0010 | more, len(rows))
    return out


# ---------------------------------------------------------------- TDS decoding

def read_type_value(data, pos):
    """Reads a TYPE_INFO and its value as sent in an RPC parameter; gives (value, pos)."""
    t = data[pos]; pos += 1
    if t in (0x26, 0x6D, 0x68, 0x6F, 0x6E):  # INTN, FLTN, BITN, DATETIMN, MONEYN
        pos += 1
        n = data[pos]; pos += 1
        raw = data[pos:pos + n]; pos += n
        if n == 0:
            return None, pos
        if t == 0x26:
            return int.from_bytes(raw, 'little', signed=True), pos
        if t == 0x68:
            return bool(raw[0]), pos
        if t == 0x6D:
            return struct.unpack('<d' if n == 8 else '<f', raw)[0], pos
        if t == 0x6F:
            days, ticks = struct.unpack('<iI', raw) if n == 8 else struct.unpack('<HH', raw)
            return str(datetime.datetime(1900, 1, 1) + datetime.timedelta(days=days, seconds=ticks / 300.0 if n == 8 else ticks * 60)), pos
        return int.from_bytes(raw, 'little', signed=True) / 10000.0, pos
    if t in (0x38, 0x3E, 0x32):  # INT4, FLT8, BIT
        n = {0x38: 4, 0x3E: 8, 0x32: 1}[t]
        raw = data[pos:pos + n]
        return (struct.unpack('<d', raw)[0] if t == 0x3E else int.from_bytes(raw, 'little', signed=True)), pos + n
    if t in (0xE7, 0xEF, 0xA7, 0xAF):  # NVARCHAR, NCHAR, VARCHAR, CHAR
        maxlen = struct.unpack_from('<H', data, pos)[0]; pos += 2 + 5
        enc = 'utf-16-le' if t in (0xE7, 0xEF) else 'latin-1'
        if maxlen == 0xFFFF:  # PLP
            total = struct.unpack_from('<Q', data, pos)[0]; pos += 8
            if total == 0xFFFFFFFFFFFFFFFF:
                return None, pos
            raw = b''
            while True:
                n = struct.unpack_from('<I', data, pos)[0]; pos += 4
                if n == 0:
                    break
                raw += data[pos:pos + n]; pos += n
            return raw.decode(enc), pos
        n = struct.unpack_from('<H', data, pos)[0]; pos += 2
        if n == 0xFFFF:
            return None, pos
        return data[pos:pos + n].decode(enc), pos + n
    if t in (0x6A, 0x6C):  # DECIMALN, NUMERICN
        pos += 1
        scale = data[pos + 1]; pos += 2
        n = data[pos]; pos += 1
        if n == 0:
            return None, pos
        sign, raw = data[pos], data[pos + 1:pos + n]
        v = int.from_bytes(raw, 'little') / (10 ** scale)
        return (v if sign else -v), pos + n
    raise SqlError(8016, 'The stand-in does not read parameters of type 0x%02X.' % t)


def skip_headers(data):
    return struct.unpack_from('<I', data, 0)[0]


def parse_rpc(data):
    pos = skip_headers(data)
    n = struct.unpack_from('<H', data, pos)[0]; pos += 2
    if n == 0xFFFF:
        proc = struct.unpack_from('<H', data, pos)[0]; pos += 2
        name = 'sp_executesql' if proc == 10 else str(proc)
    else:
        name = data[pos:pos + 2 * n].decode('utf-16-le'); pos += 2 * n
    pos += 2  # option flags
    params = []
    while pos < len(data):
        n = data[pos]; pos += 1
        pname = data[pos:pos + 2 * n].decode('utf-16-le'); pos += 2 * n
        pos += 1  # status
        v, pos = read_type_value(data, pos)
        params.append((pname, v))
    if name.lower() not in ('sp_executesql', 'sys.sp_executesql'):
        raise SqlError(2812, "Could not find stored procedure '%s'." % name)
    stmt = params[0][1]
    named = {p[0].lstrip('@'): p[1] for p in params[2:]}
    # SQLite takes @name parameters as they are.
    return stmt, named


def parse_login(data):
    def field(off):
        ib, cch = struct.unpack_from('<HH', data, off)
        return data[ib:ib + 2 * cch]
    user = field(40).decode('utf-16-le')
    raw = field(44)
    password = bytes((((b ^ 0xA5) & 0x0F) << 4) | ((b ^ 0xA5) >> 4) for b in raw).decode('utf-16-le')
    database = field(68).decode('utf-16-le')
    return user, password, database


def prelogin_reply(data):
    mars = 0
    pos = 0
    while data[pos] != 0xFF:
        token, off, length = struct.unpack_from('>BHH', data, pos)
        if token == 4 and length:
            mars = data[off]
        pos += 5
    opts = [(0, bytes([15, 0, 0x07, 0xD0, 0, 0])), (1, b'\x02'), (2, b'\x00'), (4, bytes([mars]))]
    head_len = 5 * len(opts) + 1
    head, body = b'', b''
    for token, val in opts:
        head += struct.pack('>BHH', token, head_len + len(body), len(val))
        body += val
    return head + b'\xff' + body, mars


# ---------------------------------------------------------------- connection

class Connection:
    def __init__(self, sock, config):
        self.sock, self.config = sock, config
        self.packet_size = 4096
        self.mars = False
        self.db = None
        self.buffers = {}
        self.seq = {}

    def recv_exact(self, n):
        out = b''
        while len(out) < n:
            chunk = self.sock.recv(n - len(out))
            if not chunk:
                raise EOFError
            out += chunk
        return out

    def send_message(self, kind, payload, sid=None):
        size = self.packet_size - 8
        chunks = [payload[i:i + size] for i in range(0, len(payload), size)] or [b'']
        for i, chunk in enumerate(chunks):
            last = i == len(chunks) - 1
            packet = struct.pack('>BBHHBB', kind, 1 if last else 0, len(chunk) + 8, 0, (i + 1) % 256, 0) + chunk
            if sid is None:
                self.sock.sendall(packet)
            else:
                self.seq[sid] = self.seq.get(sid, 0) + 1
                self.sock.sendall(self.smux(0x08, sid, packet))

    def smux(self, flags, sid, data=b''):
        window = (self.recv_seq.get(sid, 0) + 1000) & 0xFFFFFFFF
        return struct.pack('<BBHIII', 0x53, flags, sid, 16 + len(data), self.seq.get(sid, 0), window) + data

    def read_tds(self):
        """Gives (sid, type, payload) of the next whole TDS message."""
        while True:
            if self.mars:
                head = self.recv_exact(16)
                smid, flags, sid, length, seq, window = struct.unpack('<BBHIII', head)
                data = self.recv_exact(length - 16)
                if flags & 0x01:  # SYN
                    self.recv_seq[sid] = 0
                    continue
                if flags & 0x04:  # FIN
                    self.sock.sendall(self.smux(0x04, sid))
                    continue
                if not flags & 0x08:  # ACK
                    continue
                self.recv_seq[sid] = seq
            else:
                sid = None
                head = self.recv_exact(8)
                data = head + self.recv_exact(struct.unpack('>H', head[2:4])[0] - 8)
            kind, status = data[0], data[1]
            buf = self.buffers.setdefault(sid, b'') + data[8:]
            if status & 0x01:
                self.buffers[sid] = b''
                return sid, kind, buf
            self.buffers[sid] = buf

    def serve(self):
        self.recv_seq = {}
        try:
            sid, kind, data = self.read_tds()
            reply, mars = prelogin_reply(data)
            self.send_message(0x04, reply)
            sid, kind, data = self.read_tds()
            if kind != 0x10:
                return
            self.packet_size = min(max(struct.unpack_from('<I', data, 8)[0], 512), 32767)
            user, password, database = parse_login(data)
            if user != self.config.user or password != self.config.password:
                self.send_message(0x04, error(18456, "Login failed for user '%s'." % user, 14) + done(0x0002))
                return
            try:
                self.db = Database(database or 'master')
            except SqlError as e:
                self.send_message(0x04, error(4060, 'Cannot open database "%s" requested by the login. The login failed.' % database, 11) + done(0x0002))
                return
            body = b'\x01' + bytes([0x74, 0, 0, 4]) + bs('Microsoft SQL Server') + bytes([15, 0, 0x07, 0xD0])
            reply = envchange(1, self.db.name, 'master') + \
                b'\xE3' + struct.pack('<H', 8) + b'\x07\x05' + COLLATION + b'\x00' + \
                envchange(4, str(self.packet_size), '4096') + \
                b'\xAD' + struct.pack('<H', len(body)) + body + done()
            self.send_message(0x04, reply)
            self.mars = bool(mars)
            while True:
                sid, kind, data = self.read_tds()
                self.handle(sid, kind, data)
        except (EOFError, ConnectionError, OSError):
            pass
        finally:
            self.sock.close()

    def handle(self, sid, kind, data):
        try:
            if kind == 0x01:
                sql = data[skip_headers(data):].decode('utf-16-le')
                out = results(self.db.run(sql))
            elif kind == 0x03:
                stmt, params = parse_rpc(data)
                out = results(self.db.run(stmt, params))
            elif kind == 0x06:
                out = done(0x0020)
            elif kind == 0x0E:
                out = done()
            else:
                out = error(4002, 'The stand-in does not take TDS messages of type %d.' % kind) + done(0x0002)
        except SqlError as e:
            out = error(e.number, str(e), e.klass) + done(0x0002)
        self.send_message(0x04, out, sid)


def main():
    parser = argparse.ArgumentParser()
    parser.add_argument('--port', type=int, default=int(os.environ.get('SQLSERVER_PORT', '14330')))
    parser.add_argument('--user', default='sa')
    parser.add_argument('--password', default='Stand1n!')
    config = parser.parse_args()
    make_databases()
    server = socket.socket(socket.AF_INET, socket.SOCK_STREAM)
    server.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
    server.bind(('127.0.0.1', config.port))
    server.listen(16)
    while True:
        sock, _ = server.accept()
        threading.Thread(target=Connection(sock, config).serve, daemon=True).start()


if __name__ == '__main__':
    main()
