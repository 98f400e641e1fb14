#!/usr/bin/env python3
"""Stand-in for SQL Server: a small TDS 7.4 server that Mono's SqlClient talks to unchanged, serving
only the three stored procedures GALRINEX calls (any other request gets an ERROR token).

    python3 tds.py DATA_FOLDER        (listens on 127.0.0.1:1433)

DATA_FOLDER holds the tables as tab-separated files with a header line (talleres.tsv, empleados.tsv;
the column ID is an int, every other one NVARCHAR); pre-registrations are appended to
preinscripciones.tsv there. run.sh copies the tables beside this file into .run/sqlserver.
"""
import os
import socketserver
import struct
import sys
import threading

DATA = sys.argv[1]
COLLATION = b'\x09\x04\xd0\x00\x34'
INTN, NVARCHAR = 0x26, 0xe7
STORE_LOCK = threading.Lock()


def b_varchar(text):
    return bytes([len(text)]) + text.encode('utf-16-le')


def type_info(kind, max_length=8000):
    return b'\x26\x04' if kind == INTN else b'\xe7' + struct.pack('<H', max_length) + COLLATION


def value(kind, v):
    if kind == INTN:
        return b'\x00' if v is None else b'\x04' + struct.pack('<i', v)
    if v is None:
        return b'\xff\xff'
    data = v.encode('utf-16-le')
    return struct.pack('<H', len(data)) + data


def done(token, status=0, count=0):
    return bytes([token]) + struct.pack('<HHQ', status, 0, count)


def error(message):
    body = struct.pack('<iBB', 50000, 1, 16) + struct.pack('<H', len(message)) + message.encode('utf-16-le')
    body += b_varchar('GALRINEX') + b_varchar('') + struct.pack('<i', 1)
    return b'\xaa' + struct.pack('<H', len(body)) + body + done(0xfd, 0x02)


def read_table(name):
    with open(os.path.join(DATA, name + '.tsv'), encoding='utf-8') as f:
        lines = [line for line in f.read().splitlines() if line]
    columns = lines[0].split('\t')
    return columns, [dict(zip(columns, line.split('\t'))) for line in lines[1:]]


def result_set(columns, rows):
    kinds = [INTN if c == 'ID' else NVARCHAR for c in columns]
    out = b'\x81' + struct.pack('<H', len(columns))
    for column, kind in zip(columns, kinds):
        out += struct.pack('<IH', 0, 1) + type_info(kind) + b_varchar(column)
    for row in rows:
        out += b'\xd1' + b''.join(value(k, int(row[c]) if k == INTN else row[c]) for c, k in zip(columns, kinds))
    return out + done(0xff, 0x11, len(rows))


def procedure(name, args):
    """Runs one procedure: (result set or None, code, message 1, message 2); code 0 is success."""
    if name == 'SP_CONSULTA_TALLERES':
        return read_table('talleres'), 0, '', ''
    if name == 'SP_PREINSCRIPCION_TALLER':
        taller = args['@iID_TALLER']
        if not any(int(row['ID']) == taller for row in read_table('talleres')[1]):
            return None, 1, 'El taller no existe', 'No hay taller con ID ' + str(taller)
        fields = ('@iID_TALLER', '@iNOMBRE_PADRE', '@iNOMBRE_MADRE', '@iTELEFONO', '@iCORREO', '@iCANTIDAD')
        path = os.path.join(DATA, 'preinscripciones.tsv')
        with STORE_LOCK, open(path, 'a', encoding='utf-8') as f:
            if f.tell() == 0:
                f.write('\t'.join(field[2:] for field in fields) + '\n')
            f.write('\t'.join(str(args.get(field) or '') for field in fields) + '\n')
        return None, 0, '', ''
    if name == 'SP_CONSULTA_CARNET':
        columns, rows = read_table('empleados')
        rows = [row for row in rows if int(row['ID']) == args['@i_ID_USUARIO']]
        if not rows:
            return None, 1, 'El empleado no existe', 'No hay empleado con ID ' + str(args['@i_ID_USUARIO'])
        return (columns, rows), 0, '', ''
    raise ValueError('Procedimiento no encontrado: ' + name)


def parse_rpc(data):
    """The procedure name and its parameters: (name, output flag, type, max length, value)."""
    pos = struct.unpack_from('<I', data)[0]  # skips ALL_HEADERS
    length = struct.unpack_from('<H', data, pos)[0]
    name = data[pos + 2:pos + 2 + 2 * length].decode('utf-16-le')
    pos += 4 + 2 * length  # name and option flags
    params = []
    while pos < len(data):
        length = data[pos]
        param = data[pos + 1:pos + 1 + 2 * length].decode('utf-16-le')
        pos += 1 + 2 * length
        status, kind = data[pos], data[pos + 1]
        pos += 2
        if kind == INTN:
            max_length, size = data[pos], data[pos + 1]
            v = struct.unpack_from('<i', data, pos + 2)[0] if size == 4 else None
            pos += 2 + size
        elif kind == NVARCHAR:
            max_length, size = struct.unpack_from('<H', data, pos)[0], struct.unpack_from('<H', data, pos + 7)[0]
            pos += 9
            v = None if size == 0xffff else data[pos:pos + size].decode('utf-16-le')
            pos += 0 if size == 0xffff else size
        else:
            raise ValueError('Tipo de parámetro no soportado: %#x' % kind)
        params.append((param, status & 1, kind, max_length, v))
    return name, params


def rpc(data):
    try:
        name, params = parse_rpc(data)
        table, code, message1, message2 = procedure(name, {p[0]: p[4] for p in params})
    except (ValueError, KeyError) as e:
        return error(str(e))
    out = result_set(*table) if table else b''
    out += b'\x79' + struct.pack('<i', 0)
    outputs = {'@o_CODIGO_RESP': code, '@o_MSG_ERROR1': message1, '@o_MSG_ERROR2': message2}
    for ordinal, (param, output, kind, max_length, _) in enumerate(params):
        if output:
            out += b'\xac' + struct.pack('<H', ordinal) + b_varchar(param) + b'\x01' + struct.pack('<IH', 0, 1)
            out += type_info(kind, max_length) + value(kind, outputs.get(param))
    return out + done(0xfe)


def prelogin():
    options = [(0, b'\x0f\x00\x07\xd0\x00\x00'), (1, b'\x02'), (2, b'\x00'), (4, b'\x00')]  # encryption NOT_SUP
    head, body = b'', b''
    for token, data in options:
        head += struct.pack('>BHH', token, 5 * len(options) + 1 + len(body), len(data))
        body += data
    return head + b'\xff' + body


def login_ack():
    """LOGINACK for TDS 7.4, after the default collation, which SqlClient needs to send NVARCHAR."""
    collation = b'\x07\x05' + COLLATION + b'\x00'
    body = b'\x01' + b'\x74\x00\x00\x04' + b_varchar('GALRINEX') + b'\x0f\x00\x07\xd0'
    return b'\xe3' + struct.pack('<H', len(collation)) + collation + b'\xad' + struct.pack('<H', len(body)) + body + done(0xfd)


class Handler(socketserver.BaseRequestHandler):
    def receive(self, size):
        data = b''
        while len(data) < size:
            chunk = self.request.recv(size - len(data))
            if not chunk:
                raise EOFError
            data += chunk
        return data

    def send(self, payload):
        for start in range(0, len(payload), 4088):
            chunk = payload[start:start + 4088]
            last = start + 4088 >= len(payload)
            self.request.sendall(struct.pack('>BBHHBB', 4, 1 if last else 0, len(chunk) + 8, 0, 1, 0) + chunk)

    def handle(self):
        try:
            while True:
                message, status = b'', 0
                while not status & 1:
                    kind, status, length = struct.unpack('>BBH', self.receive(8)[:4])
                    message += self.receive(length - 8)
                if kind == 0x12:
                    self.send(prelogin())
                elif kind == 0x10:
                    self.send(login_ack())
                elif kind == 0x03:
                    self.send(rpc(message))
                else:
                    self.send(error('Solicitud no soportada'))
        except (EOFError, ConnectionError):
            pass


class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True


if __name__ == '__main__':
    Server(('127.0.0.1', 1433), Handler).serve_forever()
