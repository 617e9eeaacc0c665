/* Stand-in for the two Windows INI functions that the INI helpers import from "kernel32":
 * GetPrivateProfileString and WritePrivateProfileString, with Windows INI semantics: sections
 * and keys match without regard to case, a missing value gives the default, a write creates
 * the file, section or key, or replaces the value; a NULL key deletes the section and a NULL
 * value deletes the key. Strings arrive as UTF-8. Built as libkernel32.so beside the assemblies. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>
#include <stdint.h>

static char *trim(char *s)
{
    char *e;
    while (isspace((unsigned char)*s)) s++;
    e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1])) *--e = 0;
    return s;
}

/* Reads the whole file into lines; returns the count, or 0 when it is missing. */
static int read_lines(const char *path, char ***out)
{
    FILE *f = fopen(path, "r");
    char buf[4096];
    int n = 0, cap = 16;
    char **lines;
    *out = NULL;
    if (!f) return 0;
    lines = malloc(cap * sizeof *lines);
    while (fgets(buf, sizeof buf, f)) {
        buf[strcspn(buf, "\r\n")] = 0;
        if (n == cap) lines = realloc(lines, (cap *= 2) * sizeof *lines);
        lines[n++] = strdup(buf);
    }
    fclose(f);
    *out = lines;
    return n;
}

static void free_lines(char **lines, int n)
{
    for (int i = 0; i < n; i++) free(lines[i]);
    free(lines);
}

/* Section name of a "[name]" line, written into name; 0 when the line is no section header. */
static int section_of(const char *line, char *name, size_t size)
{
    char tmp[4096], *t, *end;
    strncpy(tmp, line, sizeof tmp - 1);
    tmp[sizeof tmp - 1] = 0;
    t = trim(tmp);
    if (*t != '[' || !(end = strchr(t, ']'))) return 0;
    *end = 0;
    strncpy(name, trim(t + 1), size - 1);
    name[size - 1] = 0;
    return 1;
}

/* Key of a "key=value" line, and where its value starts; 0 when the line holds no key. */
static int key_of(const char *line, char *key, size_t size, const char **value)
{
    const char *eq = strchr(line, '=');
    char tmp[4096];
    size_t len;
    if (!eq || line[strspn(line, " \t")] == ';') return 0;
    len = (size_t)(eq - line) < sizeof tmp - 1 ? (size_t)(eq - line) : sizeof tmp - 1;
    memcpy(tmp, line, len);
    tmp[len] = 0;
    strncpy(key, trim(tmp), size - 1);
    key[size - 1] = 0;
    *value = eq + 1;
    return 1;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *ret, int size, const char *path)
{
    char **lines, name[4096], k[4096], val[4096];
    const char *v, *result = def ? def : "";
    int n = read_lines(path, &lines), in = 0, len;
    for (int i = 0; i < n; i++) {
        if (section_of(lines[i], name, sizeof name)) { in = section && strcasecmp(name, section) == 0; continue; }
        if (in && key && key_of(lines[i], k, sizeof k, &v) && strcasecmp(k, key) == 0) {
            strncpy(val, v, sizeof val - 1);
            val[sizeof val - 1] = 0;
            result = trim(val);
            break;
        }
    }
    if (size <= 0) { free_lines(lines, n); return 0; }
    len = (int)strlen(result);
    if (len > size - 1) len = size - 1;
    memcpy(ret, result, len);
    ret[len] = 0;
    free_lines(lines, n);
    return len;
}

int64_t WritePrivateProfileString(const char *section, const char *key, const char *value,
                                  const char *path)
{
    char **lines, name[4096], k[4096];
    const char *v;
    int n = read_lines(path, &lines), in = 0, found_section = 0, done = 0;
    FILE *f;
    if (!section) { free_lines(lines, n); return 0; }
    f = fopen(path, "w");
    if (!f) { free_lines(lines, n); return 0; }
    for (int i = 0; i < n; i++) {
        if (section_of(lines[i], name, sizeof name)) {
            if (in && !done && key && value) { fprintf(f, "%s=%s\n", key, value); done = 1; }
            in = strcasecmp(name, section) == 0;
            if (in) found_section = 1;
            if (in && !key) continue;          /* delete the whole section */
            fprintf(f, "%s\n", lines[i]);
            continue;
        }
        if (in && !key) continue;
        if (in && key && key_of(lines[i], k, sizeof k, &v) && strcasecmp(k, key) == 0) {
            if (value && !done) fprintf(f, "%s=%s\n", key, value);
            done = 1;
            continue;
        }
        fprintf(f, "%s\n", lines[i]);
    }
    if (key && value && !done) {
        if (!in || !found_section) fprintf(f, "[%s]\n", section);
        fprintf(f, "%s=%s\n", key, value);
    }
    fclose(f);
    free_lines(lines, n);
    return 1;
}
