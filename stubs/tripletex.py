#!/usr/bin/env python3
"""Stand-in for the Tripletex v2 REST API over HTTPS on localhost. It answers the calls the
Tripletex module makes from its data file tripletex.json: session create (checks the consumer and
employee tokens) and delete, companies with login access, ledger accounts, the ledger of a date
range (opening and closing balance per account, and postings when the fields ask), annual
accounts and the lists of customers, departments, employees, products, projects and suppliers.
Basic authentication companyId:token is checked on every other call."""
import base64, secrets, sys, urllib.parse
from web import JsonHandler, load, serve

DATA = load('tripletex.json')
SESSIONS = {}  # token -> expiry


class Handler(JsonHandler):
    def company(self):
        auth = self.headers.get('Authorization', '')
        if not auth.startswith('Basic '):
            return None
        company, _, token = base64.b64decode(auth[6:]).decode('utf-8').partition(':')
        if token not in SESSIONS:
            return None
        if company == '0':
            company = str(DATA['companies'][0]['id'])
        return next((c for c in DATA['companies'] if str(c['id']) == company), None)

    def do_PUT(self):
        url = urllib.parse.urlparse(self.path)
        path = urllib.parse.unquote(url.path)  # the client escapes ':' and '>'
        q = dict(urllib.parse.parse_qsl(url.query))
        if path == '/v2/token/session/:create':
            if q.get('consumerToken') != DATA['consumerToken'] or q.get('employeeToken') != DATA['employeeToken']:
                return self.answer(200, {'status': 403, 'message': 'Invalid token'})  # no value: the module reports it
            token = secrets.token_hex(16)
            SESSIONS[token] = q.get('expirationDate')
            return self.answer(200, {'value': {'token': token, 'expirationDate': q.get('expirationDate')}})
        self.answer(404, {'status': 404})

    def do_DELETE(self):
        token = self.path.rsplit('/', 1)[-1]
        SESSIONS.pop(token, None)
        self.answer(200, {})

    def do_GET(self):
        url = urllib.parse.urlparse(self.path)
        path = urllib.parse.unquote(url.path)  # the client escapes ':' and '>'
        q = dict(urllib.parse.parse_qsl(url.query))
        if path == '/v2/company/>withLoginAccess':
            if self.company() is None:
                return self.answer(401, {'status': 401})
            return self.answer(200, {'values': [{'id': c['id'], 'name': c['name'], 'organizationNumber': c['organizationNumber']} for c in DATA['companies']]})
        company = self.company()
        if company is None:
            return self.answer(401, {'status': 401})
        if path == '/v2/ledger/account':
            return self.answer(200, {'values': company['accounts']})
        if path == '/v2/ledger/annualAccount':
            return self.answer(200, {'values': [{'year': y, 'start': '%d-01-01' % y, 'end': '%d-01-01' % (y + 1)} for y in company['years']]})
        if path == '/v2/ledger':
            start, end = q['dateFrom'], q['dateTo']  # dateTo is exclusive
            values = []
            for account in company['accounts']:
                rows = [p for p in company['postings'] if p['account'] == account['number']]
                opening = sum(p['amount'] for p in rows if p['date'] < start)
                within = [p for p in rows if start <= p['date'] < end]
                value = {'account': {'number': account['number']}, 'openingBalance': round(opening, 2),
                         'closingBalance': round(opening + sum(p['amount'] for p in within), 2)}
                if 'postings(' in q.get('fields', ''):
                    value['postings'] = [{'date': p['date'], 'description': p['description'], 'amount': p['amount'],
                                          'voucher': {'number': p['voucher'], 'date': p['date']},
                                          'department': {'id': p['department']} if p.get('department') else None,
                                          'project': {'id': p['project']} if p.get('project') else None,
                                          'product': None} for p in within]
                if rows:
                    values.append(value)
            return self.answer(200, {'values': values})
        name = path[len('/v2/'):]
        if name in company['lists']:
            return self.answer(200, {'values': company['lists'][name]})
        self.answer(404, {'status': 404})


if __name__ == '__main__':
    serve(Handler, int(sys.argv[1]))
