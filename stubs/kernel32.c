/*
 * Stand-in for the three INI functions of Windows' kernel32 that clsIni calls
 * (GetPrivateProfileString, WritePrivateProfileString, GetPrivateProfileSection).
 * Mono has none of them; it loads this library as libkernel32.so from the program's folder.
 * It works on real INI files: section and key names match without case, a value is the text
 * after the first '=', trimmed, and files with CRLF or LF lines both read. Writes use CRLF.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef struct { char **line; int count; } ini_t;

static char *trim(char *s)
{
    char *e;
    while (*s && isspace((unsigned char)*s)) s++;
    e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1])) *--e = '\0';
    return s;
}

static void ini_read(const char *path, ini_t *ini)
{
    FILE *f = fopen(path, "rb");
    char *buf = NULL, *p, *nl;
    long len;
    ini->line = NULL;
    ini->count = 0;
    if (!f) return;
    fseek(f, 0, SEEK_END);
    len = ftell(f);
    fseek(f, 0, SEEK_SET);
    buf = malloc(len + 1);
    len = (long)fread(buf, 1, len, f);
    buf[len] = '\0';
    fclose(f);
    p = buf;
    if (len >= 3 && (unsigned char)p[0] == 0xEF && (unsigned char)p[1] == 0xBB && (unsigned char)p[2] == 0xBF) p += 3;
    while (*p) {
        nl = strchr(p, '\n');
        if (nl) *nl = '\0';
        if (nl && nl > p && nl[-1] == '\r') nl[-1] = '\0';
        ini->line = realloc(ini->line, sizeof(char *) * (ini->count + 1));
        ini->line[ini->count++] = strdup(p);
        if (!nl) break;
        p = nl + 1;
    }
    free(buf);
}

static int ini_write(const char *path, ini_t *ini)
{
    FILE *f = fopen(path, "wb");
    int i;
    if (!f) return 0;
    for (i = 0; i < ini->count; i++) {
        if (ini->line[i]) fprintf(f, "%s\r\n", ini->line[i]);
    }
    fclose(f);
    return 1;
}

static void ini_free(ini_t *ini)
{
    int i;
    for (i = 0; i < ini->count; i++) free(ini->line[i]);
    free(ini->line);
}

/* 1 when the line is the header of the section, 0 for another header, -1 for no header. */
static int is_header(const char *line, const char *section)
{
    char tmp[1024], *t, *e;
    snprintf(tmp, sizeof tmp, "%s", line);
    t = trim(tmp);
    if (*t != '[') return -1;
    e = strchr(t, ']');
    if (!e) return -1;
    *e = '\0';
    return strcasecmp(trim(t + 1), section) == 0;
}

/* The index of the section's header, or -1. */
static int find_section(ini_t *ini, const char *section)
{
    int i;
    for (i = 0; i < ini->count; i++) {
        if (ini->line[i] && is_header(ini->line[i], section) == 1) return i;
    }
    return -1;
}

/* The index of the key's line inside the section starting after header hdr, or -1. */
static int find_key(ini_t *ini, int hdr, const char *key)
{
    char tmp[1024], *eq, *t;
    int i;
    for (i = hdr + 1; i < ini->count; i++) {
        if (!ini->line[i]) continue;
        if (is_header(ini->line[i], "") >= 0) break;
        snprintf(tmp, sizeof tmp, "%s", ini->line[i]);
        t = trim(tmp);
        if (*t == ';') continue;
        eq = strchr(t, '=');
        if (!eq) continue;
        *eq = '\0';
        if (strcasecmp(trim(t), key) == 0) return i;
    }
    return -1;
}

/* One past the last line of the section starting at header hdr. */
static int section_end(ini_t *ini, int hdr)
{
    int i;
    for (i = hdr + 1; i < ini->count; i++) {
        if (ini->line[i] && is_header(ini->line[i], "") >= 0) break;
    }
    return i;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *ret, int size, const char *path)
{
    ini_t ini;
    const char *val = def ? def : "";
    char tmp[4096];
    int hdr, k, n;
    ini_read(path, &ini);
    hdr = find_section(&ini, section);
    if (hdr >= 0 && (k = find_key(&ini, hdr, key)) >= 0) {
        snprintf(tmp, sizeof tmp, "%s", strchr(ini.line[k], '=') + 1);
        val = trim(tmp);
    }
    n = (int)strlen(val);
    if (size <= 0) n = 0;
    else if (n > size - 1) n = size - 1;
    if (size > 0) {
        memcpy(ret, val, n);
        ret[n] = '\0';
    }
    ini_free(&ini);
    return n;
}

long WritePrivateProfileString(const char *section, const char *key, const char *val, const char *path)
{
    ini_t ini;
    char buf[4096];
    int hdr, k, end, i, ok;
    ini_read(path, &ini);
    hdr = find_section(&ini, section);
    if (key == NULL) {
        /* deletes the whole section */
        if (hdr >= 0) {
            end = section_end(&ini, hdr);
            for (i = hdr; i < end; i++) { free(ini.line[i]); ini.line[i] = NULL; }
        }
    } else if (val == NULL) {
        /* deletes the key */
        if (hdr >= 0 && (k = find_key(&ini, hdr, key)) >= 0) { free(ini.line[k]); ini.line[k] = NULL; }
    } else {
        snprintf(buf, sizeof buf, "%s=%s", key, val);
        if (hdr < 0) {
            ini.line = realloc(ini.line, sizeof(char *) * (ini.count + 2));
            snprintf(ini.line[ini.count] = malloc(strlen(section) + 3), strlen(section) + 3, "[%s]", section);
            ini.line[ini.count + 1] = strdup(buf);
            ini.count += 2;
        } else if ((k = find_key(&ini, hdr, key)) >= 0) {
            free(ini.line[k]);
            ini.line[k] = strdup(buf);
        } else {
            /* appended after the section's last non-empty line */
            end = section_end(&ini, hdr);
            while (end > hdr + 1 && (!ini.line[end - 1] || !*trim(ini.line[end - 1]))) end--;
            ini.line = realloc(ini.line, sizeof(char *) * (ini.count + 1));
            memmove(&ini.line[end + 1], &ini.line[end], sizeof(char *) * (ini.count - end));
            ini.line[end] = strdup(buf);
            ini.count++;
        }
    }
    ok = ini_write(path, &ini);
    ini_free(&ini);
    return ok;
}

int GetPrivateProfileSection(const char *section, char *ret, unsigned int size, const char *path)
{
    ini_t ini;
    char tmp[4096], *t;
    unsigned int n = 0, l;
    int hdr, i, end;
    ini_read(path, &ini);
    hdr = find_section(&ini, section);
    if (hdr >= 0) {
        end = section_end(&ini, hdr);
        for (i = hdr + 1; i < end; i++) {
            if (!ini.line[i]) continue;
            snprintf(tmp, sizeof tmp, "%s", ini.line[i]);
            t = trim(tmp);
            if (!*t || *t == ';' || !strchr(t, '=')) continue;
            l = (unsigned int)strlen(t);
            if (n + l + 2 > size) break;
            memcpy(ret + n, t, l + 1);
            n += l + 1;
        }
    }
    if (size >= 2) {
        if (n == 0) ret[1] = '\0';
        ret[n] = '\0';
    }
    ini_free(&ini);
    return (int)n;
}
