/*
 * Stand-in for GMPLib.dll, the native decoder that 044 GMPLibrary calls (DecodeFile) to read the
 * RMIA account file of the camera-calibration software. Its encoding is the maker's and is not
 * rebuilt: this stand-in reads the file as UTF-8 text (the account JSON) and hands it back as a
 * UTF-16 string allocated with malloc (Mono's Marshal.FreeCoTaskMem frees it).
 * Returns 0 (false) when the file can't be read or is empty.
 * Built with gcc into libGMPLib.so; GMPLibrary.dll.config maps the DLL names to it for Mono.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>

int DecodeFile(const uint16_t *source_path, uint16_t **decoded)
{
    char path[4096];
    size_t n = 0, i = 0, o = 0;
    FILE *f;
    unsigned char *buf;
    long len;
    uint16_t *out;

    *decoded = NULL;
    if (source_path == NULL) return 0;
    /* UTF-16 path to UTF-8 (BMP only) */
    while (source_path[i] != 0 && n + 4 < sizeof(path)) {
        uint16_t c = source_path[i++];
        if (c < 0x80) {
            path[n++] = (char)c;
        } else if (c < 0x800) {
            path[n++] = (char)(0xC0 | (c >> 6));
            path[n++] = (char)(0x80 | (c & 0x3F));
        } else {
            path[n++] = (char)(0xE0 | (c >> 12));
            path[n++] = (char)(0x80 | ((c >> 6) & 0x3F));
            path[n++] = (char)(0x80 | (c & 0x3F));
        }
    }
    path[n] = 0;

    f = fopen(path, "rb");
    if (f == NULL) return 0;
    fseek(f, 0, SEEK_END);
    len = ftell(f);
    fseek(f, 0, SEEK_SET);
    if (len <= 0) {
        fclose(f);
        return 0;
    }
    buf = (unsigned char *)malloc(len);
    if (buf == NULL || fread(buf, 1, len, f) != (size_t)len) {
        free(buf);
        fclose(f);
        return 0;
    }
    fclose(f);

    out = (uint16_t *)malloc((len + 1) * sizeof(uint16_t));
    if (out == NULL) {
        free(buf);
        return 0;
    }
    i = 0;
    if (len >= 3 && buf[0] == 0xEF && buf[1] == 0xBB && buf[2] == 0xBF) i = 3;  /* BOM */
    /* UTF-8 to UTF-16 (BMP only) */
    while (i < (size_t)len) {
        unsigned char c = buf[i];
        if (c < 0x80) {
            out[o++] = c;
            i += 1;
        } else if ((c & 0xE0) == 0xC0 && i + 1 < (size_t)len) {
            out[o++] = (uint16_t)(((c & 0x1F) << 6) | (buf[i + 1] & 0x3F));
            i += 2;
        } else if ((c & 0xF0) == 0xE0 && i + 2 < (size_t)len) {
            out[o++] = (uint16_t)(((c & 0x0F) << 12) | ((buf[i + 1] & 0x3F) << 6) | (buf[i + 2] & 0x3F));
            i += 3;
        } else {
            out[o++] = 0xFFFD;
            i += 1;
        }
    }
    out[o] = 0;
    free(buf);
    *decoded = out;
    return 1;
}
