#!/usr/bin/env python3
"""Stand-in for the Poweroffice Go REST API and its OAuth token service over HTTPS on localhost.
It answers the calls the Poweroffice Go module makes from its data file poweroffice.json: the
token call (a form: client credentials with Basic appKey:clientKey, one token per client key, and
the refresh of a token), and, for the client the Bearer token belongs to, the client, its general
ledger accounts, the trial balance at a date (the accounts with postings), the account transactions
of a date range, and its departments, products and projects. Balances are computed from the
vouchers: a balance account sums every posting up to the date, a result account (3000 and up)
those of the date's year."""
import base64, secrets, sys, urllib.parse
from web import JsonHandler, balances, load, serve

DATA = load('poweroffice.json')
TOKENS = {}  # access or refresh token -> client


def token_for(client):
    access, refresh = secrets.token_hex(16), secrets.token_hex(16)
    TOKENS[access] = TOKENS[refresh] = client
    return {'access_token': access, 'refresh_token': refresh, 'token_type': 'bearer', 'expires_in': '1200', 'scope': ''}


def postings(client):
    for number, date, text, lines in client['vouchers']:
        for account, amount, department, product, project in lines:
            yield {'id': number, 'date': date, 'createdDate': date, 'lastChanged': date, 'text': text, 'description': text,
                   'accountCode': account, 'amount': '%.2f' % amount, 'departmentCode': department or None,
                   'productCode': product or None, 'projectCode': project or None}


def trial_balance(client, date):
    rows = ((day, account, amount) for number, day, text, lines in client['vouchers'] for account, amount, *dimensions in lines)
    sums = balances(rows, date)
    return [{'accountCode': code, 'accountName': name, 'balance': '%.2f' % sums.get(code, 0), 'budget': '0.00'}
            for code, name in client['accounts'] if code in sums]


class Handler(JsonHandler):
    def do_POST(self):
        form = self.form()
        if urllib.parse.urlparse(self.path).path.lower() != '/oauth/token':
            return self.answer(404, {'success': 'false'})
        if not self.headers.get('Content-Type', '').startswith('application/x-www-form-urlencoded'):
            return self.answer(400, {'error': 'invalid_request'})
        if form.get('grant_type') == 'client_credentials':
            auth = self.headers.get('Authorization', '').strip()
            app_key, _, client_key = base64.b64decode(auth[6:]).decode('utf-8').partition(':') if auth.startswith('Basic ') else ('', '', '')
        elif form.get('grant_type') == 'refresh_token':
            app_key, client_key = form.get('client_id'), form.get('client_secret')
            if TOKENS.get(form.get('refresh_token'), {}).get('clientKey') != client_key:
                return self.answer(400, {'error': 'invalid_grant'})
        else:
            return self.answer(400, {'error': 'unsupported_grant_type'})
        client = next((c for c in DATA['clients'] if c['clientKey'] == client_key), None)
        if app_key != DATA['appKey'] or client is None:
            return self.answer(400, {'error': 'invalid_client'})
        self.answer(200, token_for(client))

    def do_GET(self):
        auth = self.headers.get('Authorization', '').strip()
        client = TOKENS.get(auth[7:]) if auth.startswith('Bearer ') else None
        if client is None:
            return self.answer(401, {'success': 'false'})
        url = urllib.parse.urlparse(self.path)
        path, q = url.path.rstrip('/').lower(), dict(urllib.parse.parse_qsl(url.query))
        lists = {'/department': 'departments', '/product': 'products', '/project': 'projects'}
        if path == '/client':
            return self.answer(200, {'data': client['client'], 'success': 'true'})
        if path == '/generalledgeraccount':
            data = [{'id': code, 'code': code, 'name': name} for code, name in client['accounts']]
        elif path == '/reporting/trialbalance':
            data = trial_balance(client, q['date'])
        elif path == '/reporting/accounttransactions':
            data = [p for p in postings(client) if q['fromDate'] <= p['date'] <= q['toDate']]
        elif path in lists:
            data = [{'id': code, 'code': code, 'name': name} for code, name in client[lists[path]]]
        else:
            return self.answer(404, {'success': 'false'})
        self.answer(200, {'data': data, 'success': 'true'})


if __name__ == '__main__':
    serve(Handler, int(sys.argv[1]))
