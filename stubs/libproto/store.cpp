// Stands in for libproto, the native message library that the game's Proto bindings call through
// DllImport("libproto"). This file is the one message store behind every export: a message is a
// schema-less map of named fields. The per-message exports (create_P, P_get_f, ...) are generated
// from the EntryPoint strings in src by gen_exports.py and forward here.
//
// Encoding written by serialize and read by parse (only libproto itself reads it):
//   message := varint(field count) field*
//   field   := varint(name length) name kind value
//   kind 1 int: zigzag varint | 2 float: 8-byte little-endian double | 3 string (UTF-8),
//   4 bytes: varint(length) bytes | 5 message: message | 6 list: element kind, varint(count), values
#include "store.h"

#include <cstring>
#include <map>
#include <memory>
#include <string>
#include <vector>

namespace {

enum Kind { K_NONE = 0, K_INT = 1, K_FLOAT = 2, K_STRING = 3, K_BYTES = 4, K_MSG = 5, K_LIST = 6 };

struct Msg;

struct Field {
    int kind = K_NONE;
    int64_t i = 0;
    double f = 0;
    std::string s;              // string (UTF-8) or bytes
    std::unique_ptr<Msg> m;     // sub-message
    int ekind = K_NONE;         // element kind of a list
    std::vector<Field> items;   // list elements

    Field() {}
    Field(const Field& o);
    Field& operator=(const Field& o);
    Field(Field&&) = default;
    Field& operator=(Field&&) = default;
};

struct Msg {
    std::map<std::string, Field> fields;
};

Field::Field(const Field& o)
    : kind(o.kind), i(o.i), f(o.f), s(o.s), m(o.m ? new Msg(*o.m) : nullptr), ekind(o.ekind), items(o.items) {}

Field& Field::operator=(const Field& o) {
    if (this != &o) {
        Field tmp(o);
        *this = std::move(tmp);
    }
    return *this;
}

const char kEmpty[1] = {0};

Msg* M(void* o) { return static_cast<Msg*>(o); }

const Field* find(void* o, const char* name) {
    if (!o) return nullptr;
    auto& fs = M(o)->fields;
    auto it = fs.find(name);
    return it == fs.end() ? nullptr : &it->second;
}

Field& put(void* o, const char* name, int kind) {
    Field& fd = M(o)->fields[name];
    if (fd.kind != kind) {
        fd = Field();
        fd.kind = kind;
    }
    return fd;
}

Field& list(void* o, const char* name, int ekind) {
    Field& fd = put(o, name, K_LIST);
    if (fd.ekind != ekind) {
        if (!fd.items.empty()) fd.items.clear();
        fd.ekind = ekind;
    }
    return fd;
}

const Field* at(void* o, const char* name, int index) {
    const Field* fd = find(o, name);
    if (!fd || fd->kind != K_LIST || index < 0 || index >= (int)fd->items.size()) return nullptr;
    return &fd->items[index];
}

// UTF-16 (NUL-terminated, as LPWStr marshals it) to UTF-8.
std::string utf8(const char16_t* z) {
    std::string out;
    if (!z) return out;
    for (size_t k = 0; z[k]; ++k) {
        uint32_t c = z[k];
        if (c >= 0xD800 && c < 0xDC00 && z[k + 1] >= 0xDC00 && z[k + 1] < 0xE000) {
            c = 0x10000 + ((c - 0xD800) << 10) + (z[k + 1] - 0xDC00);
            ++k;
        }
        if (c < 0x80) {
            out += (char)c;
        } else if (c < 0x800) {
            out += (char)(0xC0 | (c >> 6));
            out += (char)(0x80 | (c & 0x3F));
        } else if (c < 0x10000) {
            out += (char)(0xE0 | (c >> 12));
            out += (char)(0x80 | ((c >> 6) & 0x3F));
            out += (char)(0x80 | (c & 0x3F));
        } else {
            out += (char)(0xF0 | (c >> 18));
            out += (char)(0x80 | ((c >> 12) & 0x3F));
            out += (char)(0x80 | ((c >> 6) & 0x3F));
            out += (char)(0x80 | (c & 0x3F));
        }
    }
    return out;
}

int64_t as_int(const Field* fd) {
    if (!fd) return 0;
    if (fd->kind == K_INT) return fd->i;
    if (fd->kind == K_FLOAT) return (int64_t)fd->f;
    return 0;
}

double as_float(const Field* fd) {
    if (!fd) return 0;
    if (fd->kind == K_FLOAT) return fd->f;
    if (fd->kind == K_INT) return (double)fd->i;
    return 0;
}

const char* as_str(const Field* fd, int* len) {
    if (!fd || (fd->kind != K_STRING && fd->kind != K_BYTES)) {
        if (len) *len = 0;
        return kEmpty;
    }
    if (len) *len = (int)fd->s.size();
    return fd->s.c_str();
}

// ---- encoding ----

void put_varint(std::string& out, uint64_t v) {
    while (v >= 0x80) {
        out += (char)(v | 0x80);
        v >>= 7;
    }
    out += (char)v;
}

void write_msg(std::string& out, const Msg& m);

void write_value(std::string& out, int kind, const Field& fd) {
    switch (kind) {
    case K_INT: put_varint(out, ((uint64_t)fd.i << 1) ^ (uint64_t)(fd.i >> 63)); break;
    case K_FLOAT: {
        uint64_t bits;
        std::memcpy(&bits, &fd.f, 8);
        for (int b = 0; b < 8; ++b) out += (char)(bits >> (8 * b));
        break;
    }
    case K_STRING:
    case K_BYTES: put_varint(out, fd.s.size()); out += fd.s; break;
    case K_MSG: if (fd.m) write_msg(out, *fd.m); else put_varint(out, 0); break;
    case K_LIST:
        put_varint(out, (uint64_t)fd.ekind);
        put_varint(out, fd.items.size());
        for (const Field& it : fd.items) write_value(out, fd.ekind, it);
        break;
    }
}

void write_msg(std::string& out, const Msg& m) {
    put_varint(out, m.fields.size());
    for (const auto& kv : m.fields) {
        put_varint(out, kv.first.size());
        out += kv.first;
        put_varint(out, (uint64_t)kv.second.kind);
        write_value(out, kv.second.kind, kv.second);
    }
}

struct Reader {
    const unsigned char* p;
    const unsigned char* end;
    bool ok = true;

    uint64_t varint() {
        uint64_t v = 0;
        for (int shift = 0; shift < 64; shift += 7) {
            if (p >= end) { ok = false; return 0; }
            unsigned char b = *p++;
            v |= (uint64_t)(b & 0x7F) << shift;
            if (!(b & 0x80)) return v;
        }
        ok = false;
        return 0;
    }

    bool bytes(std::string& s) {
        uint64_t n = varint();
        if (!ok || n > (uint64_t)(end - p)) return ok = false;
        s.assign((const char*)p, (size_t)n);
        p += n;
        return true;
    }
};

bool read_msg(Reader& r, Msg& m, int depth);

bool read_value(Reader& r, int kind, Field& fd, int depth) {
    fd.kind = kind;
    switch (kind) {
    case K_INT: {
        uint64_t z = r.varint();
        fd.i = (int64_t)(z >> 1) ^ -(int64_t)(z & 1);
        return r.ok;
    }
    case K_FLOAT: {
        if (r.end - r.p < 8) return r.ok = false;
        uint64_t bits = 0;
        for (int b = 0; b < 8; ++b) bits |= (uint64_t)r.p[b] << (8 * b);
        r.p += 8;
        std::memcpy(&fd.f, &bits, 8);
        return true;
    }
    case K_STRING:
    case K_BYTES: return r.bytes(fd.s);
    case K_MSG:
        fd.m.reset(new Msg());
        return read_msg(r, *fd.m, depth + 1);
    case K_LIST: {
        fd.ekind = (int)r.varint();
        uint64_t n = r.varint();
        if (!r.ok || fd.ekind == K_LIST || fd.ekind < K_INT || fd.ekind > K_MSG || n > (uint64_t)(r.end - r.p)) return r.ok = false;
        fd.items.resize((size_t)n);
        for (Field& it : fd.items)
            if (!read_value(r, fd.ekind, it, depth)) return false;
        return true;
    }
    }
    return r.ok = false;
}

bool read_msg(Reader& r, Msg& m, int depth) {
    if (depth > 100) return r.ok = false;
    uint64_t n = r.varint();
    if (!r.ok || n > (uint64_t)(r.end - r.p)) return r.ok = false;
    for (uint64_t k = 0; k < n; ++k) {
        std::string name;
        if (!r.bytes(name)) return false;
        int kind = (int)r.varint();
        if (!r.ok) return false;
        Field fd;
        if (!read_value(r, kind, fd, depth)) return false;
        m.fields[name] = std::move(fd);
    }
    return true;
}

}  // namespace

// ---- the generic store, called by the generated exports ----

void* lp_create() { return new Msg(); }
void lp_free(void* o) { delete M(o); }
void lp_clear(void* o) { if (o) M(o)->fields.clear(); }
void lp_copyfrom(void* dst, const void* src) {
    if (dst && src && dst != src) *M(dst) = *static_cast<const Msg*>(src);
}

int lp_parse(void* o, const void* buf, int size) {
    if (!o || size < 0 || (!buf && size > 0)) return 0;
    Msg fresh;
    Reader r{static_cast<const unsigned char*>(buf), static_cast<const unsigned char*>(buf) + size};
    if (!read_msg(r, fresh, 0) || r.p != r.end) return 0;
    M(o)->fields = std::move(fresh.fields);
    return 1;
}

int lp_serialize(void* o, void* buf, int cap) {
    std::string out;
    write_msg(out, *M(o));
    int n = (int)out.size();
    if (!buf || cap < n) return -n;
    std::memcpy(buf, out.data(), out.size());
    return n;
}

int lp_has(void* o, const char* name) { return find(o, name) ? 1 : 0; }
int lp_size(void* o, const char* name) {
    const Field* fd = find(o, name);
    return fd && fd->kind == K_LIST ? (int)fd->items.size() : 0;
}

int64_t lp_get_int(void* o, const char* name) { return as_int(find(o, name)); }
void lp_set_int(void* o, const char* name, int64_t v) { put(o, name, K_INT).i = v; }
double lp_get_float(void* o, const char* name) { return as_float(find(o, name)); }
void lp_set_float(void* o, const char* name, double v) { put(o, name, K_FLOAT).f = v; }

const char* lp_get_string(void* o, const char* name, int* len) { return as_str(find(o, name), len); }
void lp_set_string(void* o, const char* name, const char16_t* z) { put(o, name, K_STRING).s = utf8(z); }

void lp_get_bytes(void* o, const char* name, void* buf, int* len) {
    int n = 0;
    const char* p = as_str(find(o, name), &n);
    int cap = len ? *len : 0;
    if (buf && cap > 0) std::memcpy(buf, p, (size_t)(cap < n ? cap : n));
    if (len) *len = n;
}
void lp_set_bytes(void* o, const char* name, const void* buf, int size) {
    Field& fd = put(o, name, K_BYTES);
    fd.s.assign(static_cast<const char*>(buf), buf && size > 0 ? (size_t)size : 0);
}

void* lp_get_msg(void* o, const char* name) {
    Field& fd = put(o, name, K_MSG);
    if (!fd.m) fd.m.reset(new Msg());
    return fd.m.get();
}

void* lp_add_msg(void* o, const char* name) {
    Field& fd = list(o, name, K_MSG);
    fd.items.emplace_back();
    fd.items.back().kind = K_MSG;
    fd.items.back().m.reset(new Msg());
    return fd.items.back().m.get();
}
void* lp_get_msg_at(void* o, const char* name, int index) {
    const Field* fd = at(o, name, index);
    return fd && fd->kind == K_MSG ? fd->m.get() : nullptr;
}

void lp_add_int(void* o, const char* name, int64_t v) {
    Field& fd = list(o, name, K_INT);
    fd.items.emplace_back();
    fd.items.back().kind = K_INT;
    fd.items.back().i = v;
}
int64_t lp_get_int_at(void* o, const char* name, int index) { return as_int(at(o, name, index)); }

void lp_add_float(void* o, const char* name, double v) {
    Field& fd = list(o, name, K_FLOAT);
    fd.items.emplace_back();
    fd.items.back().kind = K_FLOAT;
    fd.items.back().f = v;
}
double lp_get_float_at(void* o, const char* name, int index) { return as_float(at(o, name, index)); }

void lp_add_string(void* o, const char* name, const char16_t* z) {
    Field& fd = list(o, name, K_STRING);
    fd.items.emplace_back();
    fd.items.back().kind = K_STRING;
    fd.items.back().s = utf8(z);
}
const char* lp_get_string_at(void* o, const char* name, int* len, int index) {
    return as_str(at(o, name, index), len);
}
