#!/usr/bin/env python3
# Stand-in for the shop web server's database schema (part of stubs/ShopServer).
# Reads the program's data classes (ClassFactoryAutogen's class -> table map, each
# class's SqlToTextBuilderHeader column list and the Utils.AddXxx / property type of each
# column) and writes stubs/ShopServer/Schema.txt: one line per table,
#   Table/Class;Column:type;Column:type;...
# Run from the repository root: python3 stubs/ShopServer/tools/make-schema.py
import os, re, glob

ROOT = os.path.abspath(os.path.join(os.path.dirname(__file__), '..', '..', '..'))
SRC = os.path.join(ROOT, 'src')
OUT = os.path.join(ROOT, 'stubs', 'ShopServer', 'Schema.txt')

factory = open(os.path.join(SRC, 'ME/EShop/DataEx/ClassFactoryAutogen.cs'), encoding='utf-8-sig').read()
factory = factory.split('public static T CreateDataExObject')[0]
pairs = re.findall(r'case\s+"ME\.EShop\.DataEx\.(\w+)"\s*:\s*return\s+"(\w+)"', factory)

ADD_TYPES = {'AddBool': 'bool', 'AddByteArray': 'bytes', 'AddDateTime': 'datetime', 'AddDateTimeX': 'datetimex',
             'AddDecimal': 'decimal', 'AddDecimalX': 'decimalx', 'AddInt': 'int', 'AddIntX': 'intx',
             'AddLong': 'long', 'AddString': 'string'}
PROP_TYPES = {'int': 'int', 'Int32': 'int', 'int?': 'intx', 'Int32?': 'intx', 'long': 'long', 'Int64': 'long',
              'bool': 'bool', 'Boolean': 'bool', 'bool?': 'bool', 'decimal': 'decimal', 'Decimal': 'decimal',
              'decimal?': 'decimalx', 'Decimal?': 'decimalx', 'DateTime': 'datetime', 'DateTime?': 'datetimex',
              'string': 'string', 'String': 'string', 'byte[]': 'bytes', 'Byte[]': 'bytes'}

classes = {}
for path in glob.glob(os.path.join(SRC, '**', '*.cs'), recursive=True):
    text = open(path, encoding='utf-8-sig', errors='replace').read()
    for m in re.finditer(r'\bclass\s+(\w+)\s*:\s*BaseDataObjectEx<', text):
        classes.setdefault(m.group(1), []).append(text)

lines = []
for cls, table in pairs:
    texts = classes.get(cls)
    if not texts:
        lines.append(table + '/' + cls)   # the class is not in the sources yet: columns unknown
        continue
    text = '\n'.join(texts)
    m = re.search(r'SqlToTextBuilderHeader\s*=\s*@?"([^"]*)"\s*;', text)
    if m:
        cols = [c for c in m.group(1).split(';') if c]
    else:
        # the header is built from constants: take the DATA_MEMBER_NAMES array instead
        m = re.search(r'DATA_MEMBER_NAMES\s*=\s*(?:new\s+string\s*\[\s*\]\s*)?\{([^}]*)\}', text, re.S)
        cols = re.findall(r'"(\w+)"', m.group(1)) if m else []
        if not cols:
            # or the columns that SqlToTextBuilder writes, in its order
            b = re.search(r'void\s+SqlToTextBuilder\s*\((.*?)\n\s*\}', text, re.S)
            cols = re.findall(r'rd\[\s*"(\w+)"\s*\]', b.group(1)) if b else []
        if not cols:
            lines.append(table + '/' + cls)
            continue
    out = []
    for c in cols:
        t = None
        a = re.search(r'Utils\.(Add\w+)\(\s*rd\[\s*"' + re.escape(c) + r'"\s*\]', text)
        if a and a.group(1) in ADD_TYPES:
            t = ADD_TYPES[a.group(1)]
        if t is None:
            p = re.search(r'public\s+(?:virtual\s+|override\s+)*([\w\[\]?]+)\s+' + re.escape(c) + r'\s*\{', text)
            if p and p.group(1) in PROP_TYPES:
                t = PROP_TYPES[p.group(1)]
        out.append(c + ':' + (t or 'string'))
    lines.append(table + '/' + cls + ';' + ';'.join(out))

with open(OUT, 'w', encoding='utf-8') as f:
    f.write('# Stand-in for the shop web server\'s database schema: one table a line, Table/Class;Column:type;... (no columns: the class is not in the sources)\n')
    f.write('# Generated from the data classes in src/ by tools/make-schema.py; do not edit by hand.\n')
    for l in sorted(lines):
        f.write(l + '\n')
print(len(lines), 'tables of', len(pairs), 'mapped classes')
