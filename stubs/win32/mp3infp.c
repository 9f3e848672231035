/* Stand-in for mp3infp.dll (an ELF shared object under the DLL's name): the six functions the
 * program calls. It recognises WAV and AVI files by content and writes the values set (INAM,
 * IART, ...) as a RIFF 'LIST' 'INFO' chunk at the end of the file; an earlier INFO list becomes
 * JUNK. The program hands over ANSI strings, which Mono makes UTF-8; the values are stored in
 * CP932 (Shift_JIS), the ANSI code page of the program's Japanese Windows host. MP3 files are
 * outside what the program's codecs produce and are reported as unknown. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <iconv.h>

#define FILE_UNKNOWN 0
#define FILE_WAV 2
#define FILE_AVI 3
#define MAX_VALUES 16

static int s_type = FILE_UNKNOWN;
static char s_names[MAX_VALUES][5];
static char *s_values[MAX_VALUES];
static int s_count = 0;

static unsigned int le32(const unsigned char *p)
{
    return p[0] | p[1] << 8 | p[2] << 16 | (unsigned int)p[3] << 24;
}

static void put32(unsigned char *p, unsigned int v)
{
    p[0] = v; p[1] = v >> 8; p[2] = v >> 16; p[3] = v >> 24;
}

int mp3infp_Load(void *window, const char *fileName)
{
    unsigned char head[12];
    FILE *file = fopen(fileName, "rb");
    int i;
    for (i = 0; i < s_count; i++) {
        free(s_values[i]);
    }
    s_count = 0;
    s_type = FILE_UNKNOWN;
    if (file == NULL) {
        return -1;
    }
    if (fread(head, 1, 12, file) == 12 && memcmp(head, "RIFF", 4) == 0) {
        s_type = memcmp(head + 8, "WAVE", 4) == 0 ? FILE_WAV : memcmp(head + 8, "AVI ", 4) == 0 ? FILE_AVI : FILE_UNKNOWN;
    }
    fclose(file);
    return 0;
}

int mp3infp_GetType(void)
{
    return s_type;
}

int mp3infp_mp3_GetTagType(void)
{
    return 0;
}

int mp3infp_SetConf(const char *tag, const char *value)
{
    return 1;
}

/* UTF-8 to CP932; a character CP932 lacks becomes '?' */
static char *to_cp932(const char *text)
{
    size_t in = strlen(text), out = in * 4 + 1;
    char *result = calloc(out, 1), *source = (char *)text, *target = result;
    iconv_t cd = iconv_open("CP932//TRANSLIT", "UTF-8");
    if (cd == (iconv_t)-1) {
        strcpy(result, text);
        return result;
    }
    iconv(cd, &source, &in, &target, &out);
    iconv_close(cd);
    return result;
}

int mp3infp_SetValue(const char *name, const char *value)
{
    int i;
    if (strlen(name) != 4) {
        return 0;
    }
    for (i = 0; i < s_count && strcmp(s_names[i], name) != 0; i++) {
    }
    if (i == s_count) {
        if (s_count == MAX_VALUES) {
            return 0;
        }
        strcpy(s_names[s_count++], name);
    } else {
        free(s_values[i]);
    }
    s_values[i] = to_cp932(value == NULL ? "" : value);
    return 1;
}

int mp3infp_Save(const char *fileName)
{
    unsigned char chunk[12];
    long end, position = 12;
    unsigned int size = 0;
    int i;
    FILE *file;
    if (s_type != FILE_WAV && s_type != FILE_AVI) {
        return -1;
    }
    file = fopen(fileName, "r+b");
    if (file == NULL) {
        return -1;
    }
    fseek(file, 0, SEEK_END);
    end = ftell(file);
    /* an INFO list already there becomes JUNK */
    while (position + 12 <= end) {
        fseek(file, position, SEEK_SET);
        if (fread(chunk, 1, 12, file) != 12) {
            break;
        }
        if (memcmp(chunk, "LIST", 4) == 0 && memcmp(chunk + 8, "INFO", 4) == 0) {
            fseek(file, position, SEEK_SET);
            fwrite("JUNK", 1, 4, file);
        }
        position += 8 + (long)le32(chunk + 4) + (le32(chunk + 4) & 1);
    }
    if (end & 1) {
        fseek(file, end, SEEK_SET);
        fputc(0, file);
        end++;
    }
    for (i = 0; i < s_count; i++) {
        size_t length = strlen(s_values[i]) + 1;
        if (length > 1) {
            size += 8 + (unsigned int)(length + (length & 1));
        }
    }
    memcpy(chunk, "LIST", 4);
    put32(chunk + 4, size + 4);
    memcpy(chunk + 8, "INFO", 4);
    fseek(file, end, SEEK_SET);
    fwrite(chunk, 1, 12, file);
    for (i = 0; i < s_count; i++) {
        size_t length = strlen(s_values[i]) + 1;
        if (length > 1) {
            memcpy(chunk, s_names[i], 4);
            put32(chunk + 4, (unsigned int)length);
            fwrite(chunk, 1, 8, file);
            fwrite(s_values[i], 1, length, file);
            if (length & 1) {
                fputc(0, file);
            }
        }
    }
    put32(chunk, (unsigned int)(end + 12 + size - 8));
    fseek(file, 4, SEEK_SET);
    fwrite(chunk, 1, 4, file);
    fclose(file);
    return 0;
}
