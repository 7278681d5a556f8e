#!/usr/bin/env python3
"""Stand-in for the Uni Economy API and its identity server over HTTPS on localhost (the module's
ApiHost and IdentityHost). It answers from its data file unieconomy.json: the sign-in and the
token of web.Identity, and, with that token, the companies, and for the company the CompanyKey
header picks its accounts, financial years, journal entries of a financial year with lines and
dimensions, dimension settings, the dimension lists and the statistics query over the journal
entry lines. select, filter and the statistics' sums are evaluated on the data: fields (case
alike, dotted through expand), numbers, true/false, lt le eq ne gt ge, and, or, parentheses,
casewhen(condition, then, else) and sum(), grouped by the plain fields of the select."""
import re, sys
from web import Identity, SignedInHandler, load, serve

DATA = load('unieconomy.json')
TOKEN = re.compile(r"\s*(\\,|[(),]|'[^']*'|[A-Za-z_][\w.]*|-?\d+(?:\.\d+)?)")
OPERATORS = {'lt': lambda a, b: a < b, 'le': lambda a, b: a <= b, 'eq': lambda a, b: a == b,
             'ne': lambda a, b: a != b, 'gt': lambda a, b: a > b, 'ge': lambda a, b: a >= b}


def parse(text):
    """Parses an expression into a function of a row (a dict, keys in lower case)."""
    tokens = TOKEN.findall(text.replace('\\,', ','))
    pos = [0]

    def peek():
        return tokens[pos[0]] if pos[0] < len(tokens) else None

    def take(expected=None):
        token = tokens[pos[0]]
        if expected and token.lower() != expected:
            raise ValueError('Expected %s at %s' % (expected, token))
        pos[0] += 1
        return token

    def either(word, operand):
        left = operand()
        while (peek() or '').lower() == word:
            take()
            right = operand()
            left = (lambda l, r: (lambda row: l(row) or r(row)) if word == 'or' else (lambda row: l(row) and r(row)))(left, right)
        return left

    def comparison():
        left = primary()
        if (peek() or '').lower() in OPERATORS:
            compare, right = OPERATORS[take().lower()], primary()
            return lambda row: compare(left(row), right(row))
        return left

    def primary():
        token = take()
        if token == '(':
            inner = either('or', lambda: either('and', comparison))
            take(')')
            return inner
        if peek() == '(':
            take('(')
            args = [either('or', lambda: either('and', comparison))]
            while peek() == ',':
                take()
                args.append(either('or', lambda: either('and', comparison)))
            take(')')
            if token.lower() == 'casewhen':
                return lambda row: args[1](row) if args[0](row) else args[2](row)
            if token.lower() == 'sum':
                return ('sum', args[0])
            raise ValueError('Unknown function ' + token)
        if re.fullmatch(r'-?\d+(\.\d+)?', token):
            return lambda row: float(token)
        if token.lower() in ('true', 'false'):
            return lambda row: token.lower() == 'true'
        if token.startswith("'"):
            return lambda row: token[1:-1]
        return lambda row: field(row, token)

    result = either('or', lambda: either('and', comparison))
    if pos[0] != len(tokens):
        raise ValueError('Unexpected ' + tokens[pos[0]])
    return result


def field(row, path):
    """A field by its dotted path, upper and lower case alike."""
    for name in path.lower().split('.'):
        row = next((v for k, v in row.items() if k.lower() == name), None) if isinstance(row, dict) else None
    return row


def split(text):
    """Splits a select at the commas outside parentheses."""
    items, depth, start = [], 0, 0
    for i, ch in enumerate(text):
        depth += (ch == '(') - (ch == ')')
        if ch == ',' and depth == 0:
            items.append(text[start:i])
            start = i + 1
    return items + [text[start:]]


def query(rows, q):
    """Applies filter and select (with sum() grouped by the plain fields) to the rows."""
    if q.get('filter'):
        rows = [r for r in rows if parse(q['filter'])(r)]
    if not q.get('select'):
        return rows
    columns = []
    for item in split(q['select']):
        parts = re.split(r'\s+as\s+', item.strip(), flags=re.I)
        columns.append((parts[-1] if len(parts) > 1 else parts[0].split('.')[-1], parse(parts[0])))
    plain = [(a, f) for a, f in columns if not isinstance(f, tuple)]
    sums = [(a, f[1]) for a, f in columns if isinstance(f, tuple)]
    groups = {}
    for r in rows:
        totals = groups.setdefault(tuple(f(r) for a, f in plain), {a: 0 for a, f in sums})
        for a, f in sums:
            totals[a] += f(r)
    if not sums:
        return [dict(zip([a for a, f in plain], key)) for r in rows for key in [tuple(f(r) for a, f in plain)]]
    return [dict(zip([a for a, f in plain], key), **totals) for key, totals in groups.items()]


def collections(company):
    """The company's collections as rows, named as the API's paths name them."""
    numbers = {a[0]: int(a[1]) for a in company['accounts']}
    years = {y[0]: y[1] for y in company['financialYears']}
    entries = company['journalEntries']
    result = {
        'biz/accounts': [{'ID': i, 'AccountNumber': int(no), 'AccountName': name, 'Visible': visible} for i, no, name, visible in company['accounts']],
        'biz/financialyears': [{'ID': i, 'Year': y, 'ValidFrom': '%d-01-01T00:00:00' % y, 'ValidTo': '%d-12-31T00:00:00' % y} for i, y in years.items()],
        'biz/journalentries': [{'JournalEntryNumber': no, 'Description': text, 'FinancialYearID': year,
                                'Lines': [{'AccountID': account, 'FinancialDate': date + 'T00:00:00', 'Amount': amount, 'Description': text,
                                           'Dimensions': dimensions} for account, amount, dimensions in lines]}
                               for no, text, year, date, period, lines in entries],
        'biz/dimensionsettings': company['dimensionSettings'],
        'statistics': [{'Amount': amount, 'Account': {'AccountNumber': numbers[account]}, 'Period': {'AccountYear': years[year], 'No': period}}
                       for no, text, year, date, period, lines in entries for account, amount, dimensions in lines]}
    for name, values in company['dimensions'].items():
        result['biz/' + name] = [{'ID': i, 'Name': n} for i, n in values]
    return result


class Handler(SignedInHandler):
    identity = Identity(DATA['identity'])

    def api(self, path, q):
        if path == '/api/init/companies':
            return self.answer(200, [{k: v for k, v in c.items() if k in ('Key', 'ID', 'OrganizationNumber', 'Name')} for c in DATA['companies']])
        company = next((c for c in DATA['companies'] if c['Key'] == self.headers.get('CompanyKey')), None)
        if company is None:
            return self.answer(400, {'Message': 'Missing or unknown CompanyKey'})
        try:
            result = query(collections(company).get(path[len('/api/'):], []), q)
        except (ValueError, IndexError, TypeError) as e:
            return self.answer(400, {'Success': False, 'Message': str(e)})
        if path == '/api/statistics':
            return self.answer(200, {'Success': True, 'Data': result})
        self.answer(200, result)


if __name__ == '__main__':
    serve(Handler, int(sys.argv[1]))
