/*
 * Stand-in for BsLib.dll, the native image-judging engine that 016 DioLibrary calls
 * (NewBsMain, BsDelete, InitCheck, BsMain, BsPopDet). The engine itself can't be had; this
 * plain stand-in judges from its input alone: it compares the bytes of each image file with
 * those of the image it was given before on the same handle.
 *   BsMain:   2 (preparation) for the first image on a handle, 0 (animation) when the image
 *             changed by more than the threshold that the level gives, 1 (still) otherwise,
 *             -1 when the file can't be read.
 *   BsPopDet: 1 when more than th (0..1) of the image changed since the last still image,
 *             else 0; -1 when the file can't be read.
 * Built with gcc into libBsLib.so; DioLibrary.dll.config maps the DLL names to it for Mono.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define BLOCK 64

typedef struct {
    unsigned char *last;      /* bytes of the image given before */
    long last_len;
    unsigned char *still;     /* bytes of the last image judged still */
    long still_len;
} BsState;

static unsigned char *read_file(const char *path, long *len)
{
    FILE *f;
    unsigned char *buf;
    long n;
    if (path == NULL) return NULL;
    f = fopen(path, "rb");
    if (f == NULL) return NULL;
    fseek(f, 0, SEEK_END);
    n = ftell(f);
    fseek(f, 0, SEEK_SET);
    buf = (unsigned char *)malloc(n > 0 ? n : 1);
    if (buf == NULL || (n > 0 && fread(buf, 1, n, f) != (size_t)n)) {
        free(buf);
        fclose(f);
        return NULL;
    }
    fclose(f);
    *len = n;
    return buf;
}

/* share (0..1) of BLOCK-byte blocks that differ between a and b */
static double changed_share(const unsigned char *a, long alen, const unsigned char *b, long blen)
{
    long len = alen > blen ? alen : blen;
    long blocks = (len + BLOCK - 1) / BLOCK, changed = 0, i;
    if (blocks == 0) return 0.0;
    for (i = 0; i < blocks; i++) {
        long off = i * BLOCK;
        long na = alen - off, nb = blen - off;
        if (na > BLOCK) na = BLOCK;
        if (nb > BLOCK) nb = BLOCK;
        if (na < 0) na = 0;
        if (nb < 0) nb = 0;
        if (na != nb || memcmp(a + off, b + off, na) != 0) changed++;
    }
    return (double)changed / (double)blocks;
}

static void keep(unsigned char **dst, long *dlen, const unsigned char *src, long len)
{
    free(*dst);
    *dst = (unsigned char *)malloc(len > 0 ? len : 1);
    if (*dst != NULL && len > 0) memcpy(*dst, src, len);
    *dlen = len;
}

void *NewBsMain(void)
{
    return calloc(1, sizeof(BsState));
}

int BsDelete(void *point)
{
    BsState *s = (BsState *)point;
    if (s == NULL) return -1;
    free(s->last);
    free(s->still);
    free(s);
    return 0;
}

void InitCheck(void)
{
}

int BsMain(void *point, const char *input, int thr_lev,
           int x1, int y1, int x2, int y2, int x3, int y3, int x4, int y4,
           int person_det_mask, const char *exe_path)
{
    BsState *s = (BsState *)point;
    unsigned char *img;
    long len = 0;
    int result;
    double threshold;
    if (s == NULL) return -1;
    img = read_file(input, &len);
    if (img == NULL) return -1;
    if (s->last == NULL) {
        result = 2;
    } else {
        /* level 1..7: the higher the level, the smaller the change that counts as animation */
        if (thr_lev < 1 || thr_lev > 7) thr_lev = 4;
        threshold = (8 - thr_lev) / 100.0;
        result = changed_share(s->last, s->last_len, img, len) > threshold ? 0 : 1;
    }
    keep(&s->last, &s->last_len, img, len);
    if (result == 1) keep(&s->still, &s->still_len, img, len);
    free(img);
    return result;
}

int BsPopDet(void *point, const char *input,
             int x1, int y1, int x2, int y2, int x3, int y3, int x4, int y4,
             double th, const char *exe_path)
{
    BsState *s = (BsState *)point;
    unsigned char *img;
    long len = 0;
    int result;
    if (s == NULL) return -1;
    img = read_file(input, &len);
    if (img == NULL) return -1;
    result = (s->still != NULL && changed_share(s->still, s->still_len, img, len) > th) ? 1 : 0;
    free(img);
    return result;
}
