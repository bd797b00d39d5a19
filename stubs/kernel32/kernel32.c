/*
 * Stand-in for the Windows kernel32 profile (ini) API, used under Mono only.
 *
 * Provides GetPrivateProfileString and WritePrivateProfileString for the
 * IniFile class. Mono maps "kernel32.dll" to this library through a dllmap
 * with os="!windows" (see src/App.config). Strings are UTF-8 char* (Mono's
 * default marshalling on Linux). The ini file is UTF-8: [section] lines and
 * key=value lines, ';' or '#' starts a comment line. Section and key names
 * match case-insensitively (ASCII); whitespace around names and values is
 * trimmed. Writing keeps all other lines, comments and line endings as they are.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef struct {
    char *text;   /* line without its line ending */
    char *eol;    /* "\n", "\r\n", "\r" or "" (points into static strings) */
} Line;

typedef struct {
    Line *lines;
    int count;
    int cap;
    char *data;   /* whole file contents, lines point into it */
    int bom;      /* file starts with a UTF-8 byte order mark */
} Ini;

static int is_space(char c)
{
    return c == ' ' || c == '\t' || c == '\v' || c == '\f';
}

/* Trimmed view of [s, s+len): returns start, stores trimmed length. */
static const char *trim(const char *s, size_t len, size_t *out_len)
{
    while (len > 0 && is_space(*s)) { s++; len--; }
    while (len > 0 && is_space(s[len - 1])) len--;
    *out_len = len;
    return s;
}

static int name_equals(const char *a, size_t alen, const char *name)
{
    size_t nlen;
    name = trim(name, strlen(name), &nlen);
    return alen == nlen && strncasecmp(a, name, alen) == 0;
}

/* If the line is "[name]", return 1 and the trimmed name. */
static int parse_section(const char *line, const char **name, size_t *nlen)
{
    size_t len;
    const char *s = trim(line, strlen(line), &len);
    const char *close;
    if (len < 2 || s[0] != '[') return 0;
    close = memchr(s, ']', len);
    if (!close) return 0;
    *name = trim(s + 1, (size_t)(close - s - 1), nlen);
    return 1;
}

/* If the line is "key=value", return 1 and the trimmed key and value. */
static int parse_key(const char *line, const char **key, size_t *klen,
                     const char **val, size_t *vlen)
{
    size_t len;
    const char *s = trim(line, strlen(line), &len);
    const char *eq;
    if (len == 0 || s[0] == ';' || s[0] == '#' || s[0] == '[') return 0;
    eq = memchr(s, '=', len);
    if (!eq) return 0;
    *key = trim(s, (size_t)(eq - s), klen);
    *val = trim(eq + 1, (size_t)(s + len - eq - 1), vlen);
    return 1;
}

static void add_line(Ini *ini, char *text, char *eol)
{
    if (ini->count == ini->cap) {
        ini->cap = ini->cap ? ini->cap * 2 : 64;
        ini->lines = realloc(ini->lines, sizeof(Line) * (size_t)ini->cap);
    }
    ini->lines[ini->count].text = text;
    ini->lines[ini->count].eol = eol;
    ini->count++;
}

/* Read the file into lines. A missing file gives an empty Ini. */
static void ini_load(Ini *ini, const char *path)
{
    FILE *f;
    long size = 0;
    char *p, *end;

    memset(ini, 0, sizeof(*ini));
    f = fopen(path, "rb");
    if (f) {
        if (fseek(f, 0, SEEK_END) == 0) size = ftell(f);
        if (size < 0) size = 0;
        rewind(f);
    }
    ini->data = malloc((size_t)size + 1);
    if (f) {
        size = (long)fread(ini->data, 1, (size_t)size, f);
        fclose(f);
    }
    ini->data[size] = '\0';

    p = ini->data;
    end = ini->data + size;
    if (size >= 3 && memcmp(p, "\xEF\xBB\xBF", 3) == 0) {
        ini->bom = 1;
        p += 3;
    }
    while (p < end) {
        char *q = p;
        char *eol = "";
        while (q < end && *q != '\n' && *q != '\r') q++;
        if (q < end) {
            if (*q == '\r' && q + 1 < end && q[1] == '\n') { eol = "\r\n"; *q = '\0'; q += 2; }
            else if (*q == '\r') { eol = "\r"; *q = '\0'; q++; }
            else { eol = "\n"; *q = '\0'; q++; }
        }
        add_line(ini, p, eol);
        p = q;
    }
}

static void ini_free(Ini *ini)
{
    free(ini->lines);
    free(ini->data);
}

/* Line ending used for new lines: the file's first one, else CRLF as on Windows. */
static const char *ini_newline(const Ini *ini)
{
    int i;
    for (i = 0; i < ini->count; i++)
        if (ini->lines[i].eol[0]) return ini->lines[i].eol;
    return "\r\n";
}

/* Index of the header line of the section, or -1. */
static int find_section(const Ini *ini, const char *section)
{
    int i;
    const char *name;
    size_t nlen;
    for (i = 0; i < ini->count; i++)
        if (parse_section(ini->lines[i].text, &name, &nlen) && name_equals(name, nlen, section))
            return i;
    return -1;
}

/* Index one past the last line of the section that starts at header. */
static int section_end(const Ini *ini, int header)
{
    int i;
    const char *name;
    size_t nlen;
    for (i = header + 1; i < ini->count; i++)
        if (parse_section(ini->lines[i].text, &name, &nlen)) break;
    return i;
}

/* Index of the key's line inside the section, or -1. */
static int find_key(const Ini *ini, int header, const char *key)
{
    int i, end = section_end(ini, header);
    const char *k, *v;
    size_t klen, vlen;
    for (i = header + 1; i < end; i++)
        if (parse_key(ini->lines[i].text, &k, &klen, &v, &vlen) && name_equals(k, klen, key))
            return i;
    return -1;
}

/*
 * Copies the value (or the default) into buf, cut to size-1 bytes on a UTF-8
 * character boundary and NUL-terminated. Returns the number of bytes copied,
 * without the NUL. Mono passes the StringBuilder capacity (in UTF-16 chars)
 * as size and a buffer of at least capacity+1 bytes, so writing at most size
 * bytes never overruns it, even for multi-byte UTF-8 text.
 */
int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *buf, int size, const char *path)
{
    Ini ini;
    const char *src = def ? def : "";
    size_t len;
    int header, line;

    if (!buf || size <= 0) return 0;

    ini_load(&ini, path ? path : "");
    if (section && key) {
        header = find_section(&ini, section);
        line = header < 0 ? -1 : find_key(&ini, header, key);
        if (line >= 0) {
            const char *k;
            size_t klen;
            parse_key(ini.lines[line].text, &k, &klen, &src, &len);
            /* Like Windows, drop one pair of surrounding quotes. */
            if (len >= 2 && ((src[0] == '"' && src[len - 1] == '"') ||
                             (src[0] == '\'' && src[len - 1] == '\''))) {
                src++;
                len -= 2;
            }
            goto copy;
        }
    }
    len = strlen(src);
    src = trim(src, len, &len);

copy:
    if (len > (size_t)size - 1) {
        len = (size_t)size - 1;
        /* Do not cut inside a UTF-8 sequence: back up over continuation bytes. */
        while (len > 0 && ((unsigned char)src[len] & 0xC0) == 0x80) len--;
    }
    memmove(buf, src, len);
    buf[len] = '\0';
    ini_free(&ini);
    return (int)len;
}

static int ini_save(const Ini *ini, const char *path, int skip_from, int skip_to,
                    int insert_at, const char *insert_text)
{
    FILE *f = fopen(path, "wb");
    int i;
    if (!f) return 0;
    if (ini->bom) fputs("\xEF\xBB\xBF", f);
    for (i = 0; i <= ini->count; i++) {
        if (i == insert_at && insert_text) {
            /* The line before may lack an ending (last line of the file). */
            if (i > 0 && ini->lines[i - 1].eol[0] == '\0' && !(i - 1 >= skip_from && i - 1 < skip_to))
                fputs(ini_newline(ini), f);
            fputs(insert_text, f);
        }
        if (i == ini->count) break;
        if (i >= skip_from && i < skip_to) continue;
        fputs(ini->lines[i].text, f);
        fputs(ini->lines[i].eol, f);
    }
    return fclose(f) == 0;
}

/*
 * Sets key=value in the section. value NULL deletes the key, key NULL deletes
 * the whole section. Returns nonzero on success.
 */
int WritePrivateProfileString(const char *section, const char *key, const char *value,
                              const char *path)
{
    Ini ini;
    const char *nl;
    char *text = NULL;
    int header, line, ok = 1;
    int skip_from = -1, skip_to = -1, insert_at = -1;

    if (!section || !path) return 0;   /* Windows: NULL section only flushes a cache */

    ini_load(&ini, path);
    nl = ini_newline(&ini);
    header = find_section(&ini, section);

    if (!key) {                                    /* delete the section */
        if (header < 0) { ini_free(&ini); return 1; }
        skip_from = header;
        skip_to = section_end(&ini, header);
    } else {
        line = header < 0 ? -1 : find_key(&ini, header, key);
        if (!value) {                              /* delete the key */
            if (line < 0) { ini_free(&ini); return 1; }
            skip_from = line;
            skip_to = line + 1;
        } else {
            size_t klen;
            const char *k = trim(key, strlen(key), &klen);
            text = malloc(strlen(section) + klen + strlen(value) + 16);
            if (line >= 0) {                       /* replace the value, keep the ending */
                sprintf(text, "%.*s=%s%s", (int)klen, k, value, ini.lines[line].eol);
                skip_from = line;
                skip_to = line + 1;
                insert_at = line;
            } else if (header >= 0) {              /* add after the section's last entry */
                int i, end = section_end(&ini, header);
                const char *kk, *vv;
                size_t kl, vl;
                insert_at = header + 1;
                for (i = header + 1; i < end; i++)
                    if (parse_key(ini.lines[i].text, &kk, &kl, &vv, &vl)) insert_at = i + 1;
                sprintf(text, "%.*s=%s%s", (int)klen, k, value, nl);
            } else {                               /* add a new section at the end */
                size_t slen;
                const char *s = trim(section, strlen(section), &slen);
                insert_at = ini.count;
                sprintf(text, "[%.*s]%s%.*s=%s%s", (int)slen, s, nl, (int)klen, k, value, nl);
            }
        }
    }

    ok = ini_save(&ini, path, skip_from, skip_to, insert_at, text);
    free(text);
    ini_free(&ini);
    return ok;
}
