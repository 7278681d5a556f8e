#!/usr/bin/env python3
"""Stand-in for the Visma eAccounting API and its identity server over HTTPS on localhost (the
module's ApiHost and IdentityHost). It answers from its data file eaccounting.json: the sign-in
and the token of web.Identity, and, with that token, the company settings, accounts, fiscal
years, opening balances, account balances at a date (computed from the opening balances and the
vouchers; a result account counts only its fiscal year), the vouchers of a year with rows, cost
centres with items and projects. Lists are paged with $page and $pagesize, and Meta gives
TotalNumberOfPages."""
import math, re, sys
from web import Identity, SignedInHandler, balances, load, serve

DATA = load('eaccounting.json')


def rows():
    """Every voucher row as (date, account, amount)."""
    for number, date, text, lines in DATA['vouchers']:
        for account, amount, cost_centre, project in lines:
            yield date, account, amount


def account_balances(date):
    year = next(y for y in DATA['fiscalYears'] if y[0] <= date <= y[1])
    sums, opening = balances(rows(), date, year[0]), dict(DATA['openingBalances'])
    return [{'AccountNumber': int(account), 'AccountName': name,
             'Balance': (0 if int(account) >= 3000 else opening.get(account, 0)) + sums.get(account, 0)}
            for account, name in DATA['accounts']]


def vouchers(year):
    return [{'NumberAndNumberSeries': number, 'VoucherDate': date + 'T00:00:00', 'VoucherText': text,
             'Rows': [{'AccountNumber': int(account), 'TransactionText': text, 'DebitAmount': max(amount, 0),
                       'CreditAmount': max(-amount, 0), 'CostCenterItemId1': cost_centre or None,
                       'CostCenterItemId2': None, 'CostCenterItemId3': None, 'ProjectId': project or None}
                      for account, amount, cost_centre, project in lines]}
            for number, date, text, lines in DATA['vouchers'] if date[:4] == str(year)]


class Handler(SignedInHandler):
    identity = Identity(DATA['identity'])

    def api(self, path, q):
        if path == '/v2/companysettings':
            return self.answer(200, DATA['company'])
        if path == '/v2/accounts':
            data = [{'Number': int(n), 'Name': name, 'IsActive': True} for n, name in DATA['accounts']]
        elif path == '/v2/fiscalyears':
            data = [{'StartDate': s + 'T00:00:00', 'EndDate': e + 'T00:00:00'} for s, e in DATA['fiscalYears']]
        elif path == '/v2/fiscalyears/openingbalances':
            data = [{'Number': int(n), 'Balance': b} for n, b in DATA['openingBalances']]
        elif path.startswith('/v2/accountbalances/'):
            data = account_balances(path.rsplit('/', 1)[1])
        elif path == '/v2/vouchers':
            data = vouchers(re.fullmatch(r'year\(VoucherDate\) eq (\d+)', q.get('$filter', '')).group(1))
        elif path == '/v2/costcenters':
            data = DATA['costCenters']
        elif path == '/v2/projects':
            data = DATA['projects']
        else:
            return self.answer(404, {'Message': 'Not found'})
        page, size = int(q.get('$page', 1)), int(q.get('$pagesize', 50))
        meta = {'CurrentPage': page, 'PageSize': size, 'TotalNumberOfPages': max(1, math.ceil(len(data) / size)),
                'TotalNumberOfResults': len(data)}
        self.answer(200, {'Meta': meta, 'Data': data[(page - 1) * size:page * size]})


if __name__ == '__main__':
    serve(Handler, int(sys.argv[1]))
