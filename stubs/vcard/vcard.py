#!/usr/bin/python3
"""Stand-in for the card in the printer's encoder station, for the virtual PC/SC reader.

Plugs a card into the vsmartcard virtual reader (vpcd, under pcscd) through the vicc emulator
library (python3-virtualsmartcard) and answers its commands until the reader goes away:

  mifare   a MIFARE Standard 1K behind a contactless reader: PC/SC part 3 ATR, GET DATA (UID),
           LOAD KEYS, GENERAL AUTHENTICATE, READ/UPDATE BINARY of 16-byte blocks
  iclass   an iCLASS PicoPass 16KS the same way, with 8-byte blocks and AUTHENTICATE (FF 88)
  memo     a GemClub-Memo contact memory card: VERIFY of secret code 0, READ/UPDATE BINARY of
           4-byte words
  iso7816  vicc's own ISO 7816-4 card

Usage: vcard.py KIND [--port 35963] [--keys-changed]
(--keys-changed: the MIFARE card refuses the all-zero default keys.)
"""
import argparse
import logging
import sys

# Debian's python3-virtualsmartcard installs its package one folder too deep and imports
# PyCryptodome under its old name Crypto (Debian ships it as Cryptodome).
sys.path.insert(0, '/usr/lib/python3/site-packages/virtualsmartcard')
import Cryptodome, Cryptodome.Cipher, Cryptodome.Hash  # noqa: E402
for suffix in ('', '.Cipher', '.Hash'):
    sys.modules.setdefault('Crypto' + suffix, sys.modules['Cryptodome' + suffix])
from virtualsmartcard.VirtualSmartcard import VirtualICC, SmartcardOS  # noqa: E402

OK = b'\x90\x00'
WRONG_CLASS = b'\x6E\x00'
WRONG_INS = b'\x6D\x00'
WRONG_PARAMS = b'\x6B\x00'
NOT_AUTHENTICATED = b'\x69\x82'
AUTH_FAILED = b'\x63\x00'


def contactless_atr(standard, card_name):
    """The PC/SC part 3 ATR of a contactless storage card (20 bytes)."""
    body = bytes([0x8F, 0x80, 0x01, 0x80, 0x4F, 0x0C, 0xA0, 0x00, 0x00, 0x03, 0x06, standard,
                  card_name >> 8, card_name & 0xFF, 0x00, 0x00, 0x00, 0x00])
    tck = 0
    for b in body:
        tck ^= b
    return b'\x3B' + body + bytes([tck])


class StorageCardOS(SmartcardOS):
    """A contactless card as a PC/SC part 3 reader presents it."""

    def __init__(self, atr, uid, block_size, card_keys, reader_keys):
        self.atr, self.uid, self.block_size = atr, uid, block_size
        self.card_keys = card_keys          # key type (0x60 A, 0x61 B) -> key
        self.reader_keys = dict(reader_keys)  # reader key slot -> key
        self.blocks = {}
        self.authenticated = False

    def getATR(self):
        return self.atr

    def powerUp(self):
        self.authenticated = False

    def powerDown(self):
        self.authenticated = False

    def reset(self):
        self.authenticated = False

    def authenticate(self, key_type, slot):
        key = self.reader_keys.get(slot)
        self.authenticated = key is not None and key == self.card_keys.get(key_type)
        return OK if self.authenticated else AUTH_FAILED

    def execute(self, msg):
        if len(msg) < 4:
            return WRONG_PARAMS
        cla, ins, p1, p2 = msg[0], msg[1], msg[2], msg[3]
        data = msg[5:5 + msg[4]] if len(msg) > 5 else b''
        le = msg[4] if len(msg) == 5 else 0
        if cla != 0xFF:
            return WRONG_CLASS
        if ins == 0xCA and p1 == 0x00:
            return self.uid + OK
        if ins == 0x82:
            self.reader_keys[p2] = bytes(data)
            return OK
        if ins == 0x86 and len(data) == 5:
            return self.authenticate(data[3], data[4])
        if ins == 0x88 and len(msg) >= 6:
            return self.authenticate(msg[4], msg[5])
        if ins in (0xB0, 0xD6) and not self.authenticated:
            return NOT_AUTHENTICATED
        if ins == 0xB0:
            block = self.blocks.get(p2, bytes(self.block_size))
            return block[:le or self.block_size] + OK
        if ins == 0xD6:
            if len(data) != self.block_size:
                return WRONG_PARAMS
            self.blocks[p2] = bytes(data)
            return OK
        return WRONG_INS


class MemoCardOS(SmartcardOS):
    """A contact memory card of 4-byte words; writing needs secret code 0."""

    def __init__(self, secret):
        self.secret = secret
        self.words = {}
        self.verified = False

    def getATR(self):
        return b'\x3B\x02\x53\x01'

    def powerUp(self):
        self.verified = False

    def powerDown(self):
        self.verified = False

    def reset(self):
        self.verified = False

    def execute(self, msg):
        if len(msg) < 5:
            return WRONG_PARAMS
        cla, ins, p2, lc = msg[0], msg[1], msg[3], msg[4]
        data = msg[5:5 + lc]
        if cla != 0x00:
            return WRONG_CLASS
        if ins == 0x20:
            self.verified = p2 == 0 and bytes(data) == self.secret
            return OK if self.verified else b'\x63\xC2'
        if ins == 0xB0:
            return self.words.get(p2, bytes(4))[:lc or 4] + OK
        if ins == 0xD6:
            if not self.verified:
                return NOT_AUTHENTICATED
            if len(data) != 4:
                return WRONG_PARAMS
            self.words[p2] = bytes(data)
            return OK
        return WRONG_INS


def card_os(kind, keys_changed):
    default_key = bytes(6)
    if kind == 'mifare':
        key = bytes([0xA0, 0xA1, 0xA2, 0xA3, 0xA4, 0xA5]) if keys_changed else default_key
        return StorageCardOS(contactless_atr(0x03, 0x0001), bytes([0x04, 0xA2, 0x2B, 0x6C]), 16,
                             {0x60: key, 0x61: key}, {})
    if kind == 'iclass':
        key = bytes([0xAF, 0xA7, 0x85, 0xA7, 0xDA, 0xB3, 0x33, 0x78])
        return StorageCardOS(contactless_atr(0x0B, 0x001A), bytes([0x8D, 0x1E, 0x53, 0x01, 0xF8, 0xFF, 0x12, 0xE0]),
                             8, {0x60: key}, {0x33: key})
    if kind == 'memo':
        return MemoCardOS(bytes(4))
    return None


def main():
    parser = argparse.ArgumentParser(description='A card in the virtual PC/SC reader.')
    parser.add_argument('kind', choices=['mifare', 'iclass', 'memo', 'iso7816'])
    parser.add_argument('--port', type=int, default=35963)
    parser.add_argument('--keys-changed', action='store_true')
    args = parser.parse_args()

    vicc = VirtualICC(None, 'iso7816', 'localhost', args.port, logginglevel=logging.CRITICAL)
    own = card_os(args.kind, args.keys_changed)
    if own is not None:
        vicc.os = own
    try:
        vicc.run()
    except (KeyboardInterrupt, SystemExit):
        pass


if __name__ == '__main__':
    main()
