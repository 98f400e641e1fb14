#!/usr/bin/python3
"""Stand-in for the SMTP server: Debian's aiosmtpd on 127.0.0.1:587 with STARTTLS, accepting any login.

    /usr/bin/python3 smtp.py FOLDER     (FOLDER holds cert.pem and key.pem; mail goes to FOLDER/mail)

Each message is written to FOLDER/mail/<time>.txt in readable form: its From, To, Cc and Subject
headers decoded, a blank line, then its decoded body. Mono's SmtpClient offers only TLS 1.0 for
STARTTLS, so the TLS context allows it.
"""
import email
import email.policy
import os
import ssl
import sys
import threading
import time

from aiosmtpd.controller import Controller
from aiosmtpd.smtp import AuthResult

FOLDER = sys.argv[1]
MAIL = os.path.join(FOLDER, 'mail')


class Mailbox:
    async def handle_DATA(self, server, session, envelope):
        message = email.message_from_bytes(envelope.content, policy=email.policy.default)
        headers = ''.join('%s: %s\n' % (name, message[name]) for name in ('From', 'To', 'Cc', 'Subject') if message[name])
        with open(os.path.join(MAIL, '%d.txt' % time.time_ns()), 'w', encoding='utf-8') as f:
            f.write(headers + '\n' + message.get_body().get_content())
        return '250 OK'


if __name__ == '__main__':
    os.makedirs(MAIL, exist_ok=True)
    context = ssl.create_default_context(ssl.Purpose.CLIENT_AUTH)
    context.minimum_version = ssl.TLSVersion.TLSv1
    context.set_ciphers('DEFAULT:@SECLEVEL=0')
    context.load_cert_chain(os.path.join(FOLDER, 'cert.pem'), os.path.join(FOLDER, 'key.pem'))
    Controller(Mailbox(), hostname='127.0.0.1', port=587, tls_context=context, require_starttls=True,
               authenticator=lambda *args: AuthResult(success=True)).start()
    threading.Event().wait()
