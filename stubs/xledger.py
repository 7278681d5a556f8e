#!/usr/bin/env python3
"""Stand-in for the Xledger web services (SOAP 1.1 over HTTPS on localhost): Authentication.asmx
(LogonKey) and Export.asmx (GetEntitiesData, GetObjectsData, GetObjectValuesData,
GetGeneralLedgerData), answered from its data file xledger.json. LogonKey checks the user and
password and gives a key (an empty one otherwise); the export calls check the key and answer the
text "Invalid User Access" without a valid one. The general ledger honours the filter's
[FiscalYear] and [PeriodNo] terms; period 0 holds the opening balances."""
import re, secrets, sys
from web import SoapHandler, load, serve, xml

DATA = load('xledger.json')
KEYS = set()


def document(root, item, rows, attribute=None):
    """An XML document text: root holding one item element per row (attribute as XML attribute)."""
    out = []
    for row in rows:
        element = xml(item, {k: v for k, v in row.items() if k != attribute and v is not None})
        out.append(element.replace('<%s>' % item, '<%s ID="%s">' % (item, row[attribute]), 1) if attribute else element)
    return '<%s>%s</%s>' % (root, ''.join(out), root)


def ledger(company, where):
    terms = dict(re.findall(r'\[(\w+)\]="([^"]*)"', where))
    types = [t['ID'] for t in DATA['objectTypes'] if t['Description'] in ('Cost Center', 'Project')]
    names = {v['ID']: v['Text'] for values in DATA['objectValues'].values() for v in values}
    rows = []
    for year, period, date, number, text, account, amount, *values in DATA['ledger'].get(company, []):
        if terms.get('FiscalYear', str(year)) != str(year) or terms.get('PeriodNo', str(period)) != str(period):
            continue
        row = {'AccountCode': account, 'FiscalYear': year, 'PeriodNo': period, 'PostedDate': date + 'T00:00:00',
               'Text': text, 'Amount': '%.2f' % amount, 'TrNo': number}
        for i, (kind, value) in enumerate(zip(types, values), 1):
            row.update({'GLObject%dID' % i: kind, 'GLObjectValue%d' % i: names.get(value, ''), 'GLObjectValue%dID' % i: value or ''})
        rows.append(row)
    return document('GeneralLedger', 'GLTransaction', rows)


def answer(operation, args, header):
    if operation == 'LogonKey':
        if (args.get('sLogonID'), args.get('sPassword')) != (DATA['username'], DATA['password']):
            return ''
        key = secrets.token_hex(16)
        KEYS.add(key)
        return key
    if args.get('sUserName') != DATA['username'] or args.get('sKey') not in KEYS:
        return 'Invalid User Access'
    company = args.get('iEntityCode')
    if operation == 'GetEntitiesData':
        return document('EntityList', 'Entity', DATA['entities'])
    if operation == 'GetObjectsData':
        text = args.get('sFreeText', '')
        return document('Objects', 'Object', [t for t in DATA['objectTypes'] if text in t['Description']], 'ID')
    if operation == 'GetObjectValuesData':
        return document('ObjectValues', 'ObjectValue', DATA['objectValues'].get(args['sObjectTypeID'], []), 'ID')
    if operation == 'GetGeneralLedgerData':
        return ledger(company, args.get('sFilter', ''))
    raise ValueError('Unknown operation ' + operation)


class Handler(SoapHandler):
    call = staticmethod(answer)


if __name__ == '__main__':
    serve(Handler, int(sys.argv[1]))
