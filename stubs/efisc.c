/* Stand-in for the scanner SDK efisc.dll (built to libefisc.so); not the vendor's library.
 * Only the natives that the project calls. A handle is the socket's descriptor; it speaks the
 * scanner's ethernet protocol: F, I, D x 75, S and the LED commands.
 * The sensor is 256 x 300. */
#include <arpa/inet.h>
#include <string.h>
#include <sys/socket.h>
#include <unistd.h>

#define W 256
#define H 300

static int send_all(int h, const void *buf, int len)
{
    return send(h, buf, len, MSG_NOSIGNAL) == len ? 0 : -1;
}

static int recv_all(int h, void *buf, int len)
{
    int got = 0, n;
    while (got < len) {
        n = recv(h, (char *)buf + got, len - got, 0);
        if (n <= 0) return -1;
        got += n;
    }
    return 0;
}

/* sends a command and waits for an answer of len bytes */
static int command(int h, const void *cmd, int cmdlen, void *answer, int len)
{
    if (send_all(h, cmd, cmdlen) < 0) return -1;
    return recv_all(h, answer, len);
}

int efisOpenDevice(int typescanner, const char *addr, int port)
{
    char ip[16];
    int n = 0, h;
    struct sockaddr_in sa;
    (void)typescanner;
    /* the caller hands the address zero-terminated in 32 bytes */
    while (n < 15 && addr[n]) { ip[n] = addr[n]; n++; }
    ip[n] = 0;
    memset(&sa, 0, sizeof sa);
    sa.sin_family = AF_INET;
    sa.sin_port = htons((unsigned short)port);
    if (inet_pton(AF_INET, ip, &sa.sin_addr) != 1) return -1;
    h = socket(AF_INET, SOCK_STREAM, 0);
    if (h < 0) return -1;
    if (connect(h, (struct sockaddr *)&sa, sizeof sa) < 0) { close(h); return -1; }
    return h;
}

int efisOpenDevicebySocket(int typescanner, long socket) { (void)typescanner; return (int)socket; }

int efisCloseDevice(int handle) { return close(handle); }

int efisGetWidth(int handle) { (void)handle; return W; }

int efisGetHeght(int handle) { (void)handle; return H; }

/* 0: a finger is on the sensor, 1: none, -1: no answer */
int efisIsFingerPresentV2(int handle)
{
    unsigned char b = 0;
    if (command(handle, "F", 1, &b, 1) < 0) return -1;
    return b == 0 ? 0 : 1;
}

int efisGetImageV2(int handle, unsigned char *img)
{
    unsigned char b;
    int i;
    if (command(handle, "I", 1, &b, 1) < 0) return -1;
    for (i = 0; i < W * H / 1024; i++)
        if (command(handle, "D", 1, img + i * 1024, 1024) < 0) return -1;
    return 0;
}

int efisStartupSensor(int handle)
{
    unsigned char b;
    return command(handle, "S", 1, &b, 1);
}

int efisGetImage(int handle, unsigned char *img)
{
    if (efisGetImageV2(handle, img) < 0) return -1;
    return efisStartupSensor(handle);
}

/* flag 0xDF: green off, 0xEF: red off */
int efisLedOFF(int handle, unsigned char flag)
{
    unsigned char cmd[2] = { 0x58, flag == 0xDF ? 0x08 : 0x0a };
    return command(handle, cmd, 2, cmd, 2);
}

/* flag 0x20: green, 0x10: red, for sec seconds */
int efisLedTimer(int handle, unsigned char flag, unsigned char sec)
{
    unsigned char cmd[3] = { 0x58, flag == 0x20 ? 0x0f : 0x10, sec };
    return command(handle, cmd, 3, cmd, 3);
}
