// Stands in for libproto's message runtime: the generic, schema-less message store (store.cpp)
// that the generated per-message exports (build/exports.cpp, from gen_exports.py) forward to.
#pragma once
#include <cstdint>

void* lp_create();
void lp_free(void* o);
void lp_clear(void* o);
void lp_copyfrom(void* dst, const void* src);
int lp_parse(void* o, const void* buf, int size);        // 1 ok, 0 failure
int lp_serialize(void* o, void* buf, int cap);          // bytes written, or -(bytes needed)

int lp_has(void* o, const char* name);                   // 1 when set
int lp_size(void* o, const char* name);                  // repeated field length

int64_t lp_get_int(void* o, const char* name);
void lp_set_int(void* o, const char* name, int64_t v);
double lp_get_float(void* o, const char* name);
void lp_set_float(void* o, const char* name, double v);
const char* lp_get_string(void* o, const char* name, int* len);   // UTF-8, kept by the message
void lp_set_string(void* o, const char* name, const char16_t* z); // UTF-16 in
void lp_get_bytes(void* o, const char* name, void* buf, int* len); // *len: capacity in, size out
void lp_set_bytes(void* o, const char* name, const void* buf, int size);
void* lp_get_msg(void* o, const char* name);             // created on first get

void* lp_add_msg(void* o, const char* name);
void* lp_get_msg_at(void* o, const char* name, int index);
void lp_add_int(void* o, const char* name, int64_t v);
int64_t lp_get_int_at(void* o, const char* name, int index);
void lp_add_float(void* o, const char* name, double v);
double lp_get_float_at(void* o, const char* name, int index);
void lp_add_string(void* o, const char* name, const char16_t* z);
const char* lp_get_string_at(void* o, const char* name, int* len, int index);
