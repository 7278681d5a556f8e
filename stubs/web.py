"""What the HTTPS stand-ins on localhost share: a JSON answering request handler, a SOAP 1.1
answering one, the server with the certificate that stubs/start makes, and an OAuth identity server
(authorization code flow) for the modules that sign in through a login form."""
import base64, html, json, os, secrets, ssl, sys, urllib.parse
import xml.etree.ElementTree as ET
from xml.sax.saxutils import escape
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

HERE = os.path.dirname(os.path.abspath(__file__))


def load(name):
    return json.load(open(os.path.join(HERE, name), encoding='utf-8'))


class JsonHandler(BaseHTTPRequestHandler):
    def answer(self, status, body, headers=(), content_type=None):
        """Sends a text (HTML unless content_type says otherwise) or an object as JSON."""
        data = (body if isinstance(body, str) else json.dumps(body)).encode('utf-8')
        self.send_response(status)
        self.send_header('Content-Type', content_type or ('text/html; charset=utf-8' if isinstance(body, str) else 'application/json; charset=utf-8'))
        self.send_header('Content-Length', str(len(data)))
        for name, value in headers:
            self.send_header(name, value)
        self.end_headers()
        self.wfile.write(data)
        return True

    def form(self):
        return dict(urllib.parse.parse_qsl(self.rfile.read(int(self.headers.get('Content-Length', 0))).decode('utf-8')))

    def log_message(self, fmt, *args):
        sys.stderr.write((fmt % args) + '\n')


def balances(rows, date, start=None):
    """Account balances at a date from (date, account, amount) rows: a balance account sums every
    row up to the date, a result account (3000 and up) only those from start (by default the first
    of January of the date's year)."""
    start = start or date[:4] + '-01-01'
    sums = {}
    for day, account, amount in rows:
        if day <= date and (int(account) < 3000 or day >= start):
            sums[account] = sums.get(account, 0) + amount
    return sums


SOAP = 'http://schemas.xmlsoap.org/soap/envelope/'


def xml(name, value):
    """An element: a dict gives children, a list gives (item name, value) pairs, else text."""
    if isinstance(value, dict):
        inner = ''.join(xml(k, v) for k, v in value.items())
    elif isinstance(value, list):
        inner = ''.join(xml(k, v) for k, v in value)
    else:
        inner = escape(str(value).lower() if isinstance(value, bool) else str(value))
    return '<%s>%s</%s>' % (name, inner, name)


def leaves(element):
    """Every leaf below element by its local name."""
    return {e.tag.split('}')[-1]: e.text or '' for e in element.iter() if len(e) == 0}


class SoapHandler(JsonHandler):
    """Answers SOAP 1.1 document/literal calls: call(operation, arguments, header) gives the
    result (None for none), which goes back as operationResult in operationResponse, in the
    namespace of the call; a ValueError goes back as a fault."""

    def do_POST(self):
        envelope = ET.fromstring(self.rfile.read(int(self.headers.get('Content-Length', 0))))
        call = envelope.find('{%s}Body' % SOAP)[0]
        header = envelope.find('{%s}Header' % SOAP)
        namespace, operation = call.tag[1:].split('}')
        try:
            result = self.call(operation, leaves(call), leaves(header) if header is not None else {})
            body = '<%sResponse xmlns="%s">%s</%sResponse>' % (operation, namespace, '' if result is None else xml(operation + 'Result', result), operation)
            status = 200
        except (ValueError, KeyError, StopIteration) as e:
            body = '<soap:Fault><faultcode>soap:Server</faultcode><faultstring>%s</faultstring></soap:Fault>' % escape(str(e) or type(e).__name__)
            status = 500
        self.answer(status, '<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="%s"><soap:Body>%s</soap:Body></soap:Envelope>' % (SOAP, body),
                    content_type='text/xml; charset=utf-8')


class Identity:
    """Authorization code flow for one client and one user: GET /connect/authorize gives a sign-in
    page, posting the user's name and password there redirects to the client's redirect address
    with a one-time code, and POST /connect/token trades the code (with the client id and secret,
    as Basic authentication or in the form) for an access token."""

    def __init__(self, config):
        self.config, self.codes, self.tokens = config, {}, set()

    def handle(self, handler, method):
        """Answers a call to the identity server and gives True, or gives None for any other call."""
        url = urllib.parse.urlparse(handler.path)
        c, q = self.config, dict(urllib.parse.parse_qsl(url.query))
        if url.path == '/connect/authorize' and method == 'GET':
            if q.get('client_id') != c['clientId'] or q.get('redirect_uri') != c['redirectUri'] or q.get('response_type') != 'code':
                return handler.answer(400, '<p>Ugyldig klient eller adresse</p>')
            hidden = ''.join('<input type="hidden" name="%s" value="%s">' % (k, html.escape(v)) for k, v in q.items())
            return handler.answer(200, '<form method="post">%s<input name="username"><input name="password" type="password">'
                                       '<button>Logg inn</button></form>' % hidden)
        if url.path == '/connect/authorize' and method == 'POST':
            f = handler.form()
            if f.get('username') != c['username'] or f.get('password') != c['password'] or f.get('redirect_uri') != c['redirectUri']:
                return handler.answer(200, '<p>Feil brukernavn eller passord</p>')
            code = secrets.token_hex(8)
            self.codes[code] = True
            query = urllib.parse.urlencode({'code': code, 'state': f.get('state', '')})
            return handler.answer(302, '', [('Location', c['redirectUri'] + '?' + query)])
        if url.path == '/connect/token' and method == 'POST':
            f, auth = handler.form(), handler.headers.get('Authorization', '')
            if auth.startswith('Basic '):
                f['client_id'], _, f['client_secret'] = base64.b64decode(auth[6:]).decode('utf-8').partition(':')
            if (f.get('client_id'), f.get('client_secret')) != (c['clientId'], c['clientSecret']):
                return handler.answer(401, {'error': 'invalid_client'})
            if f.get('grant_type') != 'authorization_code' or not self.codes.pop(f.get('code'), None):
                return handler.answer(400, {'error': 'invalid_grant'})
            token = secrets.token_hex(16)
            self.tokens.add(token)
            return handler.answer(200, {'access_token': token, 'token_type': 'Bearer', 'expires_in': 3600})
        return None

    def bearer(self, handler):
        auth = handler.headers.get('Authorization', '')
        return auth.startswith('Bearer ') and auth[7:] in self.tokens


class SignedInHandler(JsonHandler):
    """Answers the calls of its class's identity server, refuses the others without its token,
    and hands the rest to api(path, query)."""
    identity = None

    def do_POST(self):
        self.identity.handle(self, 'POST') or self.answer(404, {'Message': 'Not found'})

    def do_GET(self):
        if self.identity.handle(self, 'GET'):
            return
        if not self.identity.bearer(self):
            return self.answer(401, {'Message': 'Authorization has been denied for this request.'})
        url = urllib.parse.urlparse(self.path)
        self.api(url.path.lower(), dict(urllib.parse.parse_qsl(url.query)))


def serve(handler, port):
    server = ThreadingHTTPServer(('127.0.0.1', port), handler)
    context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    context.load_cert_chain(os.path.join(HERE, 'run', 'localhost.crt'), os.path.join(HERE, 'run', 'localhost.key'))
    server.socket = context.wrap_socket(server.socket, server_side=True)
    server.serve_forever()
