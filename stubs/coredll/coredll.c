/* Stand-in for the Windows CE kernel library coredll.dll on machines that are not a terminal:
 * KernelIoControl answers IOCTL_HAL_GET_DEVICEID with a DEVICE_ID built from /etc/machine-id
 * (preset id = its first 8 bytes, platform id = the last 8). Built as libcoredll.so beside the
 * program, where Mono looks for "coredll.dll". */
#include <errno.h>
#include <stdio.h>
#include <string.h>

#define IOCTL_HAL_GET_DEVICEID 0x01010054
#define ERROR_NOT_SUPPORTED 50
#define ERROR_INSUFFICIENT_BUFFER 122
#define ID_SIZE 16

static void put(unsigned char *buf, int at, int value) { memcpy(buf + at, &value, 4); }

int KernelIoControl(int code, void *in, int inSize, unsigned char *out, int outSize, int *returned)
{
    unsigned char id[ID_SIZE] = {0};
    int need = 20 + ID_SIZE, i;
    unsigned int b;
    FILE *f;
    if (code != IOCTL_HAL_GET_DEVICEID) { errno = ERROR_NOT_SUPPORTED; return 0; }
    if (outSize < need) {
        if (outSize >= 4) put(out, 0, need);
        errno = ERROR_INSUFFICIENT_BUFFER;
        return 0;
    }
    f = fopen("/etc/machine-id", "r");
    for (i = 0; f && i < ID_SIZE && fscanf(f, "%2x", &b) == 1; i++) id[i] = (unsigned char)b;
    if (f) fclose(f);
    put(out, 0, need);
    put(out, 4, 20);
    put(out, 8, ID_SIZE / 2);
    put(out, 12, 20 + ID_SIZE / 2);
    put(out, 16, ID_SIZE / 2);
    memcpy(out + 20, id, ID_SIZE);
    if (returned) *returned = need;
    return 1;
}
