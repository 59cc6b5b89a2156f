"""Starts the FTP server that the letters' scans go to: Debian's pyftpdlib on 127.0.0.1:21, with the
one user the code sends and write rights, storing under ROOT_DIR/erp/storage/1391/.
Usage: /usr/bin/python3 ftp_server.py ROOT_DIR
"""
import os
import sys

from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer

root = sys.argv[1]
os.makedirs(os.path.join(root, "erp", "storage", "1391"), exist_ok=True)
authorizer = DummyAuthorizer()
authorizer.add_user("FTP_USERNAME", "FTP_PASSWORD", root, perm="elradfmw")
FTPHandler.authorizer = authorizer
FTPServer(("127.0.0.1", 21), FTPHandler).serve_forever()
