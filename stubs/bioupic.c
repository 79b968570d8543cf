/* Stand-in for the matcher bioupic.dll (built to libbioupic.so); not the vendor's library.
 * Only the natives that the CS_ wrappers call. A template is a small header and the image's
 * 8 x 8 block averages; a score is the correlation of two such sets x 100 (0..100), so the
 * same image scores 100 and an unrelated one near 0. */
#include <math.h>
#include <string.h>

#define BLOCK 8
#define HEADER 6   /* 'B' 'U', blocks across, blocks down, quality, reserved */
#define MAXBLOCKS (2048 - HEADER)

static short sensor_type;
static unsigned char probe[MAXBLOCKS];
static int probe_bw, probe_bh;

void InitBioUPI(short type) { sensor_type = type; }

/* fills out with the block averages; returns how many, or -1 when they don't fit */
static int blocks(const unsigned char *img, int w, int h, unsigned char *out, int *bw, int *bh)
{
    int bx, by, x, y, sum;
    *bw = w / BLOCK;
    *bh = h / BLOCK;
    if (*bw <= 0 || *bh <= 0 || *bw > 255 || *bh > 255 || *bw * *bh > MAXBLOCKS) return -1;
    for (by = 0; by < *bh; by++)
        for (bx = 0; bx < *bw; bx++) {
            sum = 0;
            for (y = 0; y < BLOCK; y++)
                for (x = 0; x < BLOCK; x++)
                    sum += img[(by * BLOCK + y) * w + bx * BLOCK + x];
            out[by * *bw + bx] = (unsigned char)(sum / (BLOCK * BLOCK));
        }
    return *bw * *bh;
}

/* correlation x 100 of two sets of n values, 0 when either is flat or they disagree */
static short correlate(const unsigned char *a, const unsigned char *b, int n)
{
    double ma = 0, mb = 0, sab = 0, saa = 0, sbb = 0, r;
    int i;
    for (i = 0; i < n; i++) { ma += a[i]; mb += b[i]; }
    ma /= n; mb /= n;
    for (i = 0; i < n; i++) {
        sab += (a[i] - ma) * (b[i] - mb);
        saa += (a[i] - ma) * (a[i] - ma);
        sbb += (b[i] - mb) * (b[i] - mb);
    }
    if (saa == 0 || sbb == 0) return 0;
    r = sab / sqrt(saa * sbb);
    return r <= 0 ? 0 : (short)lround(r * 100);
}

static int valid(const unsigned char *ptmp)
{
    return ptmp[0] == 'B' && ptmp[1] == 'U' && ptmp[2] > 0 && ptmp[3] > 0;
}

short GetLengthTemplate(const unsigned char *ptmp)
{
    return valid(ptmp) ? (short)(HEADER + ptmp[2] * ptmp[3]) : 0;
}

short GetQualityTemplate(const unsigned char *ptmp)
{
    return valid(ptmp) ? ptmp[4] : 0;
}

/* returns the template's length, or -1; status (and the quality) is the spread of the
 * block averages, 0..100: 0 means a flat image with nothing to match */
short CreateTemplate(const unsigned char *img, int w, int h, unsigned char *ptmp, short *status)
{
    int bw, bh, n = blocks(img, w, h, ptmp + HEADER, &bw, &bh), i;
    double m = 0, v = 0;
    if (n < 0) { *status = 0; return -1; }
    for (i = 0; i < n; i++) m += ptmp[HEADER + i];
    m /= n;
    for (i = 0; i < n; i++) v += (ptmp[HEADER + i] - m) * (ptmp[HEADER + i] - m);
    v = sqrt(v / n);
    ptmp[0] = 'B'; ptmp[1] = 'U'; ptmp[2] = bw; ptmp[3] = bh;
    ptmp[4] = v > 100 ? 100 : (unsigned char)v;
    ptmp[5] = 0;
    *status = ptmp[4];
    return GetLengthTemplate(ptmp);
}

short IdentifyInit(const unsigned char *img, int w, int h)
{
    return blocks(img, w, h, probe, &probe_bw, &probe_bh) < 0 ? -1 : 0;
}

short IdentifyFind(const unsigned char *ptmp)
{
    if (!valid(ptmp) || ptmp[2] != probe_bw || ptmp[3] != probe_bh) return 0;
    return correlate(probe, ptmp + HEADER, probe_bw * probe_bh);
}

short Verify(const unsigned char *img, int w, int h, const unsigned char *ptmp)
{
    if (IdentifyInit(img, w, h) < 0) return 0;
    return IdentifyFind(ptmp);
}
