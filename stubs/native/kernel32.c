/*
 * Stand-in for the private-profile (INI file) functions of Windows' kernel32.dll,
 * built as libkernel32.so for Mono's DllImport("kernel32").
 * A real INI reader and writer: section and key names match without case, a null key
 * removes the section and a null value removes the key, a missing file, section or key
 * gives the default, lists come back NUL-separated and ended by two NULs, cut to the
 * buffer size, and backslashes in the path are read as '/'.
 */
#include <ctype.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

static pthread_mutex_t ini_lock = PTHREAD_MUTEX_INITIALIZER;

typedef struct {
    char **lines;
    int count;
} ini_file;

static char *unix_path(const char *path)
{
    char *p = strdup(path ? path : "");
    for (char *c = p; *c; c++)
        if (*c == '\\')
            *c = '/';
    return p;
}

static void ini_load(const char *path, ini_file *ini)
{
    ini->lines = NULL;
    ini->count = 0;
    char *file = unix_path(path);
    FILE *f = fopen(file, "rb");
    free(file);
    if (!f)
        return;
    char *line = NULL;
    size_t cap = 0;
    ssize_t len;
    while ((len = getline(&line, &cap, f)) != -1) {
        while (len > 0 && (line[len - 1] == '\n' || line[len - 1] == '\r'))
            line[--len] = '\0';
        ini->lines = realloc(ini->lines, sizeof(char *) * (ini->count + 1));
        ini->lines[ini->count++] = strdup(line);
    }
    free(line);
    fclose(f);
}

static int ini_save(const char *path, ini_file *ini)
{
    char *file = unix_path(path);
    FILE *f = fopen(file, "wb");
    free(file);
    if (!f)
        return 0;
    for (int i = 0; i < ini->count; i++)
        fprintf(f, "%s\r\n", ini->lines[i]);
    fclose(f);
    return 1;
}

static void ini_free(ini_file *ini)
{
    for (int i = 0; i < ini->count; i++)
        free(ini->lines[i]);
    free(ini->lines);
}

static void ini_remove(ini_file *ini, int from, int n)
{
    for (int i = from; i < from + n; i++)
        free(ini->lines[i]);
    memmove(ini->lines + from, ini->lines + from + n, sizeof(char *) * (ini->count - from - n));
    ini->count -= n;
}

static void ini_insert(ini_file *ini, int at, char *line)
{
    ini->lines = realloc(ini->lines, sizeof(char *) * (ini->count + 1));
    memmove(ini->lines + at + 1, ini->lines + at, sizeof(char *) * (ini->count - at));
    ini->lines[at] = line;
    ini->count++;
}

static const char *skip_blank(const char *s)
{
    while (*s == ' ' || *s == '\t')
        s++;
    return s;
}

/* Copies the trimmed text [s, e) into a new string. */
static char *trimmed(const char *s, const char *e)
{
    s = skip_blank(s);
    while (e > s && isspace((unsigned char)e[-1]))
        e--;
    char *r = malloc(e - s + 1);
    memcpy(r, s, e - s);
    r[e - s] = '\0';
    return r;
}

/* The section name of a "[name]" line, or NULL when the line is no section header. */
static char *section_name(const char *line)
{
    const char *s = skip_blank(line);
    if (*s != '[')
        return NULL;
    const char *e = strchr(s, ']');
    if (!e)
        return NULL;
    return trimmed(s + 1, e);
}

/* The key of a "key=value" line, or NULL for blank, comment and header lines. */
static char *key_name(const char *line)
{
    const char *s = skip_blank(line);
    if (*s == '\0' || *s == ';' || *s == '[')
        return NULL;
    const char *e = strchr(s, '=');
    if (!e)
        e = s + strlen(s);
    return trimmed(s, e);
}

/* Index of the header line of the section, or -1. */
static int find_section(ini_file *ini, const char *section)
{
    for (int i = 0; i < ini->count; i++) {
        char *name = section_name(ini->lines[i]);
        int found = name && strcasecmp(name, section) == 0;
        free(name);
        if (found)
            return i;
    }
    return -1;
}

/* Index one past the last line of the section that starts at header. */
static int section_end(ini_file *ini, int header)
{
    int i = header + 1;
    while (i < ini->count) {
        char *name = section_name(ini->lines[i]);
        free(name);
        if (name)
            break;
        i++;
    }
    return i;
}

static int find_key(ini_file *ini, int header, const char *key)
{
    int end = section_end(ini, header);
    for (int i = header + 1; i < end; i++) {
        char *name = key_name(ini->lines[i]);
        int found = name && strcasecmp(name, key) == 0;
        free(name);
        if (found)
            return i;
    }
    return -1;
}

/* The value of a key line, trimmed and without one pair of surrounding quotes. */
static char *key_value(const char *line)
{
    const char *eq = strchr(line, '=');
    char *v = trimmed(eq ? eq + 1 : line + strlen(line), line + strlen(line));
    size_t n = strlen(v);
    if (n >= 2 && (v[0] == '"' || v[0] == '\'') && v[n - 1] == v[0]) {
        memmove(v, v + 1, n - 2);
        v[n - 2] = '\0';
    }
    return v;
}

/* Copies one string, cut to the buffer; returns the characters copied. */
static unsigned copy_string(char *buf, unsigned size, const char *s)
{
    if (!buf || size == 0)
        return 0;
    size_t n = strlen(s);
    if (n > size - 1)
        n = size - 1;
    memcpy(buf, s, n);
    buf[n] = '\0';
    return (unsigned)n;
}

/* Writes a NUL-separated list ended by two NULs, cut to the buffer; returns the count
 * of characters written without the final NUL (size - 2 when cut, as Windows does). */
static unsigned copy_list(char *buf, unsigned size, char **items, int n)
{
    if (!buf || size == 0)
        return 0;
    if (size == 1) {
        buf[0] = '\0';
        return 0;
    }
    unsigned pos = 0;
    for (int i = 0; i < n; i++) {
        size_t len = strlen(items[i]);
        if (pos + len + 2 > size) {
            size_t room = size - 2 - pos;
            memcpy(buf + pos, items[i], room);
            buf[size - 2] = '\0';
            buf[size - 1] = '\0';
            return size - 2;
        }
        memcpy(buf + pos, items[i], len + 1);
        pos += (unsigned)len + 1;
    }
    buf[pos] = '\0';
    return pos;
}

static void list_add(char ***items, int *n, char *item)
{
    *items = realloc(*items, sizeof(char *) * (*n + 1));
    (*items)[(*n)++] = item;
}

static void list_free(char **items, int n)
{
    for (int i = 0; i < n; i++)
        free(items[i]);
    free(items);
}

static unsigned section_names(ini_file *ini, char *buf, unsigned size)
{
    char **items = NULL;
    int n = 0;
    for (int i = 0; i < ini->count; i++) {
        char *name = section_name(ini->lines[i]);
        if (name)
            list_add(&items, &n, name);
    }
    unsigned r = copy_list(buf, size, items, n);
    list_free(items, n);
    return r;
}

/* The lines of a section: its key names (whole_lines 0) or its "key=value" lines. */
static unsigned section_lines(ini_file *ini, const char *section, char *buf, unsigned size, int whole_lines)
{
    char **items = NULL;
    int n = 0;
    int header = find_section(ini, section);
    if (header >= 0) {
        int end = section_end(ini, header);
        for (int i = header + 1; i < end; i++) {
            char *name = key_name(ini->lines[i]);
            if (!name)
                continue;
            if (whole_lines) {
                free(name);
                name = trimmed(ini->lines[i], ini->lines[i] + strlen(ini->lines[i]));
            }
            list_add(&items, &n, name);
        }
    }
    unsigned r = copy_list(buf, size, items, n);
    list_free(items, n);
    return r;
}

unsigned GetPrivateProfileString(const char *section, const char *key, const char *def,
                                 char *buf, unsigned size, const char *file)
{
    ini_file ini;
    unsigned r;
    pthread_mutex_lock(&ini_lock);
    ini_load(file, &ini);
    if (!section) {
        r = section_names(&ini, buf, size);
    } else if (!key) {
        r = section_lines(&ini, section, buf, size, 0);
    } else {
        int header = find_section(&ini, section);
        int line = header >= 0 ? find_key(&ini, header, key) : -1;
        char *value = line >= 0 ? key_value(ini.lines[line]) : trimmed(def ? def : "", def ? def + strlen(def) : "");
        r = copy_string(buf, size, value);
        free(value);
    }
    ini_free(&ini);
    pthread_mutex_unlock(&ini_lock);
    return r;
}

long WritePrivateProfileString(const char *section, const char *key, const char *value, const char *file)
{
    if (!section)
        return 0;
    ini_file ini;
    long r = 1;
    pthread_mutex_lock(&ini_lock);
    ini_load(file, &ini);
    int header = find_section(&ini, section);
    if (!key) {
        if (header >= 0)
            ini_remove(&ini, header, section_end(&ini, header) - header);
    } else if (!value) {
        int line = header >= 0 ? find_key(&ini, header, key) : -1;
        if (line >= 0)
            ini_remove(&ini, line, 1);
    } else {
        char *text = malloc(strlen(key) + strlen(value) + 2);
        sprintf(text, "%s=%s", key, value);
        if (header < 0) {
            char *head = malloc(strlen(section) + 3);
            sprintf(head, "[%s]", section);
            ini_insert(&ini, ini.count, head);
            ini_insert(&ini, ini.count, text);
        } else {
            int line = find_key(&ini, header, key);
            if (line >= 0) {
                free(ini.lines[line]);
                ini.lines[line] = text;
            } else {
                /* after the section's last non-blank line */
                int at = section_end(&ini, header);
                while (at > header + 1 && *skip_blank(ini.lines[at - 1]) == '\0')
                    at--;
                ini_insert(&ini, at, text);
            }
        }
    }
    r = ini_save(file, &ini);
    ini_free(&ini);
    pthread_mutex_unlock(&ini_lock);
    return r;
}

unsigned GetPrivateProfileSection(const char *section, char *buf, unsigned size, const char *file)
{
    ini_file ini;
    pthread_mutex_lock(&ini_lock);
    ini_load(file, &ini);
    unsigned r = section_lines(&ini, section ? section : "", buf, size, 1);
    ini_free(&ini);
    pthread_mutex_unlock(&ini_lock);
    return r;
}

unsigned GetPrivateProfileSectionNames(char *buf, unsigned size, const char *file)
{
    ini_file ini;
    pthread_mutex_lock(&ini_lock);
    ini_load(file, &ini);
    unsigned r = section_names(&ini, buf, size);
    ini_free(&ini);
    pthread_mutex_unlock(&ini_lock);
    return r;
}
