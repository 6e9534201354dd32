#!/usr/bin/env python3
"""Stand-in for a SugarCRM server (a server that can't be had): its SOAP v1 interface (soap.php,
RPC style, encoded) with login, logout, get_user_id, get_entry_list and set_entry, over the
contacts, leads and accounts of a sample data file, kept in an SQLite database in memory.

    python3 sugarcrm_server.py [--port 8088] [--data sample.json]
"""
import argparse
import hashlib
import json
import sqlite3
import uuid
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.sax.saxutils import escape

XSI = '{http://www.w3.org/2001/XMLSchema-instance}'
ENC = '{http://schemas.xmlsoap.org/soap/encoding/}'
MODULES = {'Contacts': 'contacts', 'Leads': 'leads', 'Accounts': 'accounts'}
PERSON = ('salutation first_name last_name account_name title department description email1 phone_home phone_mobile phone_work '
          'phone_other phone_fax assistant_phone primary_address_street primary_address_city primary_address_state '
          'primary_address_postalcode primary_address_country')
COLUMNS = {'contacts': PERSON, 'leads': PERSON,
           'accounts': 'name description email1 phone_office phone_alternate phone_fax billing_address_street '
                       'billing_address_city billing_address_state billing_address_postalcode billing_address_country'}


class Crm:
    def __init__(self, data):
        self.users = data['users']
        self.sessions = {}
        self.db = sqlite3.connect(':memory:', check_same_thread=False)
        for module, table in MODULES.items():
            self.db.execute('CREATE TABLE %s (id TEXT PRIMARY KEY, deleted INTEGER DEFAULT 0, %s)'
                            % (table, ', '.join(c + ' TEXT' for c in COLUMNS[table].split())))
            for record in data.get(table, []):
                self.insert(table, record)

    def columns(self, table):
        return [row[1] for row in self.db.execute('PRAGMA table_info(%s)' % table)]

    def insert(self, table, record):
        record = dict(record)
        record.setdefault('id', str(uuid.uuid4()))
        for name in record:
            if name not in self.columns(table):
                self.db.execute('ALTER TABLE %s ADD COLUMN "%s" TEXT' % (table, name.replace('"', '')))
        names = list(record)
        self.db.execute('INSERT INTO %s (%s) VALUES (%s)' % (table, ','.join('"%s"' % n for n in names), ','.join('?' * len(names))),
                        [record[n] for n in names])
        return record['id']

    # The SOAP calls; each returns (type, value) for the answer's "return" element.
    def login(self, user_auth, application_name):
        name, password = user_auth.get('user_name'), user_auth.get('password') or ''
        stored = self.users.get(name)
        if stored is None or password not in (stored, hashlib.md5(stored.encode()).hexdigest()):
            return 'set_entry_result', {'id': '-1', 'error': error(10, 'Invalid Login', 'Login attempt failed please check the username and password')}
        session = uuid.uuid4().hex
        self.sessions[session] = name
        return 'set_entry_result', {'id': session, 'error': error(0, 'No Error', 'No Error')}

    def logout(self, session):
        self.sessions.pop(session, None)
        return 'error_value', error(0, 'No Error', 'No Error')

    def get_user_id(self, session):
        self.check(session)
        return 'string', hashlib.md5(self.sessions[session].encode()).hexdigest()[:8]

    def get_entry_list(self, session, module_name, query, order_by, offset, select_fields, max_results, deleted):
        self.check(session)
        table = MODULES[module_name]
        known = self.columns(table)
        sql = 'SELECT * FROM %s WHERE deleted = 0' % table + (' AND (%s)' % query if query else '')
        rows = self.db.execute(sql).fetchall()
        fields = [f for f in (select_fields or known) if f in known]
        entries = [{'id': row[known.index('id')], 'module_name': module_name,
                    'name_value_list': [{'name': f, 'value': row[known.index(f)] or ''} for f in fields]}
                   for row in rows[int(offset or 0):][:int(max_results or 100)]]
        return 'get_entry_list_result', {'result_count': len(entries), 'next_offset': len(entries),
                                         'entry_list': entries, 'error': error(0, 'No Error', 'No Error')}

    def set_entry(self, session, module_name, name_value_list):
        self.check(session)
        record = {nv['name']: nv.get('value') or '' for nv in name_value_list or [] if nv.get('name')}
        return 'set_entry_result', {'id': self.insert(MODULES[module_name], record), 'error': error(0, 'No Error', 'No Error')}

    def check(self, session):
        if session not in self.sessions:
            raise ValueError('Invalid Session ID')


def error(number, name, description):
    return {'number': str(number), 'name': name, 'description': description}


def decode(element, refs):
    """An encoded SOAP value: href to a multi-ref, array, struct or text."""
    href = element.get('href')
    if href:
        return decode(refs[href[1:]], refs)
    if element.get(XSI + 'nil') == 'true':
        return None
    children = list(element)
    if element.get(ENC + 'arrayType') is not None or (element.get(XSI + 'type') or '').endswith('Array'):
        return [decode(child, refs) for child in children]
    if children:
        return {child.tag.split('}')[-1]: decode(child, refs) for child in children}
    return element.text or ''


def encode(name, type_name, value):
    if type_name == 'error_value':
        value = {k: value[k] for k in ('number', 'name', 'description')}
    if isinstance(value, dict):
        types = {'error': 'error_value', 'entry_list': 'entry_value', 'name_value_list': 'name_value'}
        inner = ''.join(encode(k, types.get(k, 'int' if isinstance(v, int) else 'string'), v) for k, v in value.items())
        return '<%s xsi:type="tns:%s">%s</%s>' % (name, type_name, inner, name)
    if isinstance(value, list):
        items = ''.join(encode('item', type_name, v) for v in value)
        return '<%s xsi:type="SOAP-ENC:Array" SOAP-ENC:arrayType="tns:%s[%d]">%s</%s>' % (name, type_name, len(value), items, name)
    return '<%s xsi:type="xsd:%s">%s</%s>' % (name, type_name, escape(str(value)), name)


def envelope(body):
    return ('<?xml version="1.0" encoding="UTF-8"?><SOAP-ENV:Envelope SOAP-ENV:encodingStyle="http://schemas.xmlsoap.org/soap/encoding/"'
            ' xmlns:SOAP-ENV="http://schemas.xmlsoap.org/soap/envelope/" xmlns:xsd="http://www.w3.org/2001/XMLSchema"'
            ' xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance" xmlns:SOAP-ENC="http://schemas.xmlsoap.org/soap/encoding/"'
            ' xmlns:tns="http://www.sugarcrm.com/sugarcrm"><SOAP-ENV:Body>%s</SOAP-ENV:Body></SOAP-ENV:Envelope>' % body)


class Handler(BaseHTTPRequestHandler):
    crm = None

    def do_POST(self):
        body = ET.fromstring(self.rfile.read(int(self.headers['Content-Length'])))[-1]
        refs = {child.get('id'): child for child in body if child.get('id')}
        call = next(child for child in body if not child.get('id'))
        method = call.tag.split('}')[-1]
        args = [decode(arg, refs) for arg in call]
        try:
            type_name, value = getattr(self.crm, method)(*args)
            answer = envelope('<ns1:%sResponse xmlns:ns1="http://www.sugarcrm.com/sugarcrm">%s</ns1:%sResponse>'
                              % (method, encode('return', type_name, value), method))
            status = 200
        except Exception as exception:
            answer = envelope('<SOAP-ENV:Fault><faultcode>SOAP-ENV:Server</faultcode><faultstring>%s</faultstring></SOAP-ENV:Fault>'
                              % escape(str(exception)))
            status = 500
        data = answer.encode('utf-8')
        self.send_response(status)
        self.send_header('Content-Type', 'text/xml; charset=utf-8')
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def log_message(self, format, *args):
        pass


if __name__ == '__main__':
    parser = argparse.ArgumentParser()
    parser.add_argument('--port', type=int, default=8088)
    parser.add_argument('--data', default=__file__.replace('sugarcrm_server.py', 'sample.json'))
    options = parser.parse_args()
    with open(options.data) as data:
        Handler.crm = Crm(json.load(data))
    server = ThreadingHTTPServer(('127.0.0.1', options.port), Handler)
    print('SugarCRM stand-in on http://localhost:%d/index.php' % server.server_address[1], flush=True)
    server.serve_forever()
