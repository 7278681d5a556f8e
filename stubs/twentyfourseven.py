#!/usr/bin/env python3
"""Stand-in for the 24SevenOffice web services (SOAP 1.1, document/literal) over HTTPS on
localhost: Authenticate, BalanceService, TransactionService, ClientService and ProjectService,
all on one port, each call told apart by its body element. It answers from its data file
twentyfourseven.json. Login checks the user, the MD5 hash of the password's UTF-16 bytes and the
application id and gives a session id; the identities are the clients. The module sets its
session cookie for the real domain, so no cookie reaches localhost: the session signed in last
is the one served, and SetIdentityById switches its client. The balance service checks its
Authentication header instead. Balances at a date are computed from the vouchers: a balance
account sums every posting up to the date, a result account (3000 and up) those of its year."""
import hashlib, secrets, sys
from web import SoapHandler, balances, load, serve

DATA = load('twentyfourseven.json')
SESSION = {}  # the session signed in last: id and client


def hashed(password):
    return hashlib.md5(password.encode('utf-16-le')).hexdigest()


def postings(client, start='0000', end='9999'):
    for number, date, text, lines in client['vouchers']:
        if start <= date <= end:
            for account, amount, dimensions in lines:
                yield number, date, text, account, amount, dimensions


def client_by_id(value):
    return next(c for c in DATA['clients'] if str(c['id']) == value)


def answer(operation, args, header):
    """The result of an operation, or raises ValueError as a fault."""
    if operation == 'Login':
        ok = (args.get('Username'), args.get('Password'), args.get('ApplicationId')) == (DATA['username'], hashed(DATA['password']), DATA['applicationId'])
        if not ok:
            return ''
        SESSION.update(id=secrets.token_hex(12), client=DATA['clients'][0])
        return SESSION['id']
    if operation in ('GetFiscalYears', 'GetAccounts', 'GetBalances'):
        if (header.get('Username'), header.get('Password')) != (DATA['username'], hashed(DATA['password'])):
            raise ValueError('Not authenticated')
        client = client_by_id(args.get('clientId') or args.get('ClientId'))
        if operation == 'GetFiscalYears':
            return [('FiscalYear', {'Start': '%d-01-01T00:00:00' % y, 'End': '%d-12-31T00:00:00' % y}) for y in client['years']]
        if operation == 'GetAccounts':
            return [('Account', {'Number': n, 'Name': name}) for n, name in client['accounts']]
        date = args['Date'][:10]
        sums = balances(((day, account, amount) for number, day, text, account, amount, dimensions in postings(client)), date)
        return [('Balance', {'AccountNumber': a, 'Amount': '%.2f' % v}) for a, v in sorted(sums.items())]
    if operation == 'HasSession':
        return bool(SESSION)
    if not SESSION:
        raise ValueError('Not logged in')
    client = SESSION['client']
    if operation == 'GetIdentities':
        return [('Identity', {'Id': c['identity'], 'Client': {'Id': c['id'], 'Name': c['name']}}) for c in DATA['clients']]
    if operation == 'SetIdentityById':
        SESSION['client'] = next(c for c in DATA['clients'] if c['identity'] == args['identityId'])
        return None
    if operation == 'GetTransactions':
        return [('Transaction', {'SequenceNo': number, 'Date': day + 'T00:00:00', 'Period': int(day[5:7]), 'AccountNo': account,
                                 'Amount': '%.2f' % amount, 'Comment': text,
                                 'Dimensions': [('Dimension', {'TypeId': t, 'Value': v}) for t, v in dimensions]})
                for number, day, text, account, amount, dimensions in postings(client, args['DateStart'][:10], args['DateEnd'][:10])]
    if operation == 'GetUserDefinedDimensions':
        return [('Dimension', {'TypeId': d['TypeId'], 'Name': d['Name']}) for d in client['dimensions']]
    if operation == 'GetUserDefinedDimensionValues':
        values = next(d['values'] for d in client['dimensions'] if str(d['TypeId']) == args['typeId'])
        return [('Dimension', {'TypeId': args['typeId'], 'Value': v, 'Name': n}) for v, n in values]
    if operation == 'GetDepartmentList':
        return [('Department', {'Id': i, 'Name': n}) for i, n in client['departments']]
    if operation == 'GetProjectList':
        return [('Project', {'Id': i, 'Name': n}) for i, n in client['projects']]
    raise ValueError('Unknown operation ' + operation)


class Handler(SoapHandler):
    call = staticmethod(answer)


if __name__ == '__main__':
    serve(Handler, int(sys.argv[1]))
