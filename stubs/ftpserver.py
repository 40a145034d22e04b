#!/usr/bin/python3
"""Stand-in for the FTP host that Trans.FileTrans and the example talk to: a launcher for
Debian's pyftpdlib (python3-pyftpdlib, python3-openssl) that serves a real folder on localhost.

  ftpserver.py --root DIR [--port N] [--user U --password P] [--anonymous]
               [--tls CERTDIR] [--windows-list | --total] [--throttle BYTES_PER_SEC]

--port 0 takes a free port. Once listening it prints "port N" (and "ca FILE" with --tls).
--tls serves explicit FTPS (AUTH TLS) with a certificate for the name localhost, signed by a
throw-away CA kept in CERTDIR/ca.pem (made on first use, reused after); run
`cert-sync --user CERTDIR/ca.pem` once so that Mono trusts it.
--windows-list answers LIST in the MS-DOS style that IIS sends instead of the Unix style.
--total starts each Unix-style LIST with the "total N" line that `ls -l` writes.
--throttle slows downloads, so a client's timeout can cut a transfer short.
"""
import argparse
import datetime
import os
import sys
import time

from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.filesystems import AbstractedFS
from pyftpdlib.handlers import FTPHandler, ThrottledDTPHandler, TLS_FTPHandler
from pyftpdlib.servers import FTPServer


class WindowsListFS(AbstractedFS):
    """Lists folders as IIS does: 12-01-26  09:05AM       <DIR>          name."""

    def format_list(self, basedir, listing, ignore_err=True):
        for name in listing:
            try:
                st = self.lstat(os.path.join(basedir, name))
            except OSError:
                if ignore_err:
                    continue
                raise
            stamp = time.strftime("%m-%d-%y  %I:%M%p", time.gmtime(st.st_mtime))
            size = "      <DIR>         " if self.isdir(os.path.join(basedir, name)) else "%20d" % st.st_size
            yield ("%s %s %s\r\n" % (stamp, size, name)).encode("utf8", self.cmd_channel.unicode_errors)


class TotalListFS(AbstractedFS):
    """Lists folders as `ls -l` does, after a first line: total N."""

    def format_list(self, basedir, listing, ignore_err=True):
        yield b"total %d\r\n" % len(listing)
        yield from super().format_list(basedir, listing, ignore_err)


def make_certificate(certdir):
    """Returns the server's PEM (key and certificate for localhost), signing it with the CA in
    certdir, which is made first when it is not there yet."""
    from cryptography import x509
    from cryptography.hazmat.primitives import hashes, serialization
    from cryptography.hazmat.primitives.asymmetric import rsa
    from cryptography.x509.oid import NameOID

    os.makedirs(certdir, exist_ok=True)
    ca_pem, ca_key_pem = os.path.join(certdir, "ca.pem"), os.path.join(certdir, "ca.key")
    now = datetime.datetime.utcnow()

    def build(subject, issuer, key, sign_key, ca):
        builder = (x509.CertificateBuilder().subject_name(subject).issuer_name(issuer)
                   .public_key(key.public_key()).serial_number(x509.random_serial_number())
                   .not_valid_before(now - datetime.timedelta(days=1))
                   .not_valid_after(now + datetime.timedelta(days=3650))
                   .add_extension(x509.BasicConstraints(ca=ca, path_length=None), critical=True))
        if not ca:
            builder = builder.add_extension(x509.SubjectAlternativeName([x509.DNSName("localhost")]), critical=False)
        return builder.sign(sign_key, hashes.SHA256())

    if not os.path.exists(ca_pem):
        ca_key = rsa.generate_private_key(public_exponent=65537, key_size=2048)
        ca_name = x509.Name([x509.NameAttribute(NameOID.COMMON_NAME, "FTP stand-in test CA %s" % now.isoformat())])
        ca_cert = build(ca_name, ca_name, ca_key, ca_key, True)
        with open(ca_key_pem, "wb") as f:
            f.write(ca_key.private_bytes(serialization.Encoding.PEM, serialization.PrivateFormat.PKCS8,
                                         serialization.NoEncryption()))
        with open(ca_pem, "wb") as f:
            f.write(ca_cert.public_bytes(serialization.Encoding.PEM))
    with open(ca_key_pem, "rb") as f:
        ca_key = serialization.load_pem_private_key(f.read(), password=None)
    with open(ca_pem, "rb") as f:
        ca_cert = x509.load_pem_x509_certificate(f.read())
    key = rsa.generate_private_key(public_exponent=65537, key_size=2048)
    cert = build(x509.Name([x509.NameAttribute(NameOID.COMMON_NAME, "localhost")]), ca_cert.subject, key, ca_key, False)
    server_pem = os.path.join(certdir, "server.pem")
    with open(server_pem, "wb") as f:
        f.write(key.private_bytes(serialization.Encoding.PEM, serialization.PrivateFormat.TraditionalOpenSSL,
                                  serialization.NoEncryption()))
        f.write(cert.public_bytes(serialization.Encoding.PEM))
    return server_pem, ca_pem


def main():
    parser = argparse.ArgumentParser(description="FTP stand-in on localhost (pyftpdlib)")
    parser.add_argument("--root", required=True, help="folder to serve")
    parser.add_argument("--port", type=int, default=2121, help="0 takes a free port")
    parser.add_argument("--user", default="user")
    parser.add_argument("--password", default="pass")
    parser.add_argument("--anonymous", action="store_true", help="also allow anonymous login")
    parser.add_argument("--tls", metavar="CERTDIR", help="explicit FTPS with a CA kept in CERTDIR")
    parser.add_argument("--windows-list", action="store_true", help="MS-DOS style listings")
    parser.add_argument("--total", action="store_true", help="a 'total N' line before Unix listings")
    parser.add_argument("--throttle", type=int, default=0, help="download bytes per second")
    args = parser.parse_args()

    root = os.path.abspath(args.root)
    authorizer = DummyAuthorizer()
    authorizer.add_user(args.user, args.password, root, perm="elradfmw")
    if args.anonymous:
        authorizer.add_anonymous(root)

    handler = FTPHandler
    ca_pem = None
    if args.tls:
        handler = TLS_FTPHandler
        handler.certfile, ca_pem = make_certificate(args.tls)
    handler.authorizer = authorizer
    handler.passive_ports = None
    if args.windows_list:
        handler.abstracted_fs = WindowsListFS
    elif args.total:
        handler.abstracted_fs = TotalListFS
    if args.throttle:
        ThrottledDTPHandler.write_limit = args.throttle
        handler.use_sendfile = False
        handler.dtp_handler = ThrottledDTPHandler

    server = FTPServer(("127.0.0.1", args.port), handler)
    print("port %d" % server.address[1], flush=True)
    if ca_pem:
        print("ca %s" % ca_pem, flush=True)
    server.serve_forever()


if __name__ == "__main__":
    sys.exit(main())
