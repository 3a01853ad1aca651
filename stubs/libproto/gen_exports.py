#!/usr/bin/env python3
"""Stands in for libproto's generated per-message code: reads every [DllImport("libproto", EntryPoint=...)]
declaration under the source folder and writes one extern "C" export per entry point, each forwarding
to the generic message store (store.h). The C signature follows the C# declaration's types.
    python3 gen_exports.py SRC_DIR OUT.cpp     (OUT.cpp is rewritten only when its text changes)
"""
import os, re, sys

DECL = re.compile(
    r'\[\s*(?:System\.Runtime\.InteropServices\.)?DllImport(?:Attribute)?\s*\(\s*"libproto"(?P<args>[^\]]*)\]'
    r'(?:\s*\[[^\]]*\])*'
    r'\s*(?P<mods>(?:(?:public|private|internal|protected|static|extern|unsafe|new)\s+)*)'
    r'(?P<ret>[\w.]+)\s+(?P<name>\w+)\s*\((?P<params>(?:[^()]|\([^()]*\))*)\)\s*;')
ATTR = re.compile(r'DllImport(?:Attribute)?\s*\(\s*"libproto"')
EP = re.compile(r'EntryPoint\s*=\s*"([^"]+)"')
OP = re.compile(r'_(has|get|set|add|size)_')

INT32 = {"int", "Int32", "System.Int32"}
UINT32 = {"uint", "UInt32", "System.UInt32"}
INT64 = {"long", "Int64", "System.Int64"}
UINT64 = {"ulong", "UInt64", "System.UInt64"}
INT16 = {"short", "Int16", "System.Int16"}
FLOAT = {"float", "Single", "System.Single"}
DOUBLE = {"double", "Double", "System.Double"}
PTR = {"IntPtr", "System.IntPtr"}
STRING = {"string", "String", "System.String"}


def strip_comments(text):
    text = re.sub(r'/\*.*?\*/', ' ', text, flags=re.S)
    return re.sub(r'//[^\n]*', '', text)


def param_types(params):
    out = []
    for p in params.split(','):
        p = re.sub(r'\[[^\]]*\]', ' ', p).split('=')[0].split()
        if not p:
            continue
        ref = p[0] in ('ref', 'out')
        if ref:
            p = p[1:]
        out.append('ref int' if ref and p[0] in INT32 else ('ref ' if ref else '') + p[0])
    return out


def scalar(t):
    """C type and store kind ('i' integer, 'f' floating) of a C# scalar; enums marshal as int32."""
    for names, c, k in ((INT32, 'int32_t', 'i'), (UINT32, 'uint32_t', 'i'), (INT64, 'int64_t', 'i'),
                        (UINT64, 'uint64_t', 'i'), (INT16, 'int16_t', 'i'), (FLOAT, 'float', 'f'),
                        (DOUBLE, 'double', 'f')):
        if t in names:
            return c, k
    if t in PTR or t in STRING or t in ('void', 'bool', 'Boolean', 'System.Boolean') or t.startswith('ref '):
        return None
    return 'int32_t', 'i'


def export(ep, ret, ps):
    """The C definition for one entry point, or raise ValueError for a shape outside the store."""
    head = 'LP_EXPORT '
    if ep.startswith('create_') and ret in PTR and not ps:
        return head + f'void* {ep}(void) {{ return lp_create(); }}'
    if ep.startswith('free_') and len(ps) == 1:
        return head + f'void {ep}(void* o) {{ lp_free(o); }}'
    if ep.startswith('clear_') and len(ps) == 1:
        return head + f'void {ep}(void* o) {{ lp_clear(o); }}'
    if ep.startswith('copyfrom_') and len(ps) == 2:
        return head + f'void {ep}(void* o, const void* from) {{ lp_copyfrom(o, from); }}'
    if ep.endswith('_parse_from_buf') and len(ps) == 3:
        return head + f'int32_t {ep}(void* o, const void* buf, int32_t size) {{ return lp_parse(o, buf, size); }}'
    if ep.endswith('_serialize_to_buf') and len(ps) == 3:
        return head + f'int32_t {ep}(void* o, void* buf, int32_t size) {{ return lp_serialize(o, buf, size); }}'
    m = OP.search(ep)
    if not m or not ps or ps[0] not in PTR:
        raise ValueError('no field operation')
    op, f = m.group(1), '"' + ep[m.end():] + '"'
    rest = ps[1:]
    sr = scalar(ret)
    if op == 'has' and not rest:
        return head + f'int32_t {ep}(void* o) {{ return lp_has(o, {f}); }}'
    if op == 'size' and not rest:
        return head + f'int32_t {ep}(void* o) {{ return lp_size(o, {f}); }}'
    if op == 'get':
        if not rest and ret in PTR:
            return head + f'void* {ep}(void* o) {{ return lp_get_msg(o, {f}); }}'
        if not rest and sr:
            return head + f'{sr[0]} {ep}(void* o) {{ return ({sr[0]})lp_get_{"int" if sr[1] == "i" else "float"}(o, {f}); }}'
        if rest == ['ref int'] and ret in PTR:
            return head + f'const char* {ep}(void* o, int32_t* len) {{ return lp_get_string(o, {f}, len); }}'
        if len(rest) == 1 and scalar(rest[0]) and scalar(rest[0])[1] == 'i':
            if ret in PTR:
                return head + f'void* {ep}(void* o, int32_t i) {{ return lp_get_msg_at(o, {f}, i); }}'
            if sr:
                return head + f'{sr[0]} {ep}(void* o, int32_t i) {{ return ({sr[0]})lp_get_{"int" if sr[1] == "i" else "float"}_at(o, {f}, i); }}'
        if rest == ['ref int', 'int'] and ret in PTR:
            return head + f'const char* {ep}(void* o, int32_t* len, int32_t i) {{ return lp_get_string_at(o, {f}, len, i); }}'
        if len(rest) == 2 and rest[0] in PTR and rest[1] == 'ref int' and ret == 'void':
            return head + f'void {ep}(void* o, void* buf, int32_t* len) {{ lp_get_bytes(o, {f}, buf, len); }}'
    if op in ('set', 'add') and ret == 'void' and len(rest) == 1:
        if rest[0] in STRING:
            return head + f'void {ep}(void* o, const char16_t* z) {{ lp_{op}_string(o, {f}, z); }}'
        s = scalar(rest[0])
        if s:
            kind = 'int' if s[1] == 'i' else 'float'
            return head + f'void {ep}(void* o, {s[0]} v) {{ lp_{op}_{kind}(o, {f}, v); }}'
    if op == 'set' and ret == 'void' and len(rest) == 2 and rest[0] in PTR and scalar(rest[1]):
        return head + f'void {ep}(void* o, const void* buf, int32_t size) {{ lp_set_bytes(o, {f}, buf, size); }}'
    if op == 'add' and not rest and ret in PTR:
        return head + f'void* {ep}(void* o) {{ return lp_add_msg(o, {f}); }}'
    raise ValueError('unknown shape')


def main():
    src, out = sys.argv[1], sys.argv[2]
    defs, errors = {}, []
    for root, dirs, files in os.walk(src):
        dirs[:] = sorted(d for d in dirs if d not in ('bin', 'obj'))
        for fn in sorted(files):
            if not fn.endswith('.cs'):
                continue
            path = os.path.join(root, fn)
            text = strip_comments(open(path, encoding='utf-8-sig', errors='replace').read())
            found = 0
            for d in DECL.finditer(text):
                ep = EP.search(d.group('args'))
                if not ep:
                    continue
                ep = ep.group(1)
                found += 1
                try:
                    c = export(ep, d.group('ret'), param_types(d.group('params')))
                except ValueError as e:
                    errors.append(f'{path}: {ep}: {e}')
                    continue
                if defs.setdefault(ep, c) != c:
                    errors.append(f'{path}: {ep}: declared with two different shapes')
            if found != len(ATTR.findall(text)):
                errors.append(f'{path}: a DllImport("libproto") declaration was not understood')
    if errors:
        sys.exit('gen_exports.py:\n' + '\n'.join(errors))
    body = ('// Generated by gen_exports.py from the EntryPoint strings in src: do not edit.\n'
            '#include "../store.h"\n#define LP_EXPORT extern "C" __attribute__((visibility("default")))\n'
            + ''.join(defs[k] + '\n' for k in sorted(defs)))
    if not os.path.exists(out) or open(out).read() != body:
        open(out, 'w').write(body)


main()
