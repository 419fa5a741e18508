/*
 * Stand-in for IrDA_Utilities.dll, the IrDA adapter's native library, and for the tag in range.
 * Linux has no IrDA, so this plays the device: loaded with LD_PRELOAD it also answers socket() for
 * address family 23 (IrDA) with a local socket, so that new Socket(AddressFamily.Irda, ...) runs on.
 * Its one setting: IRDA_TAG names a file, and the tag is in range while that file exists. Bytes sent
 * to the tag are appended to that file and the tag answers with the same bytes.
 * Built into bin/libIrDA_Utilities.so by build.sh.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <fcntl.h>
#include <poll.h>
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <unistd.h>

#define IRDA_FAMILY 23

int socket(int domain, int type, int protocol)
{
    static int (*real_socket)(int, int, int);
    if (!real_socket)
        real_socket = (int (*)(int, int, int))dlsym(RTLD_NEXT, "socket");
    if (domain == IRDA_FAMILY)
        return real_socket(AF_UNIX, type, 0);
    return real_socket(domain, type, protocol);
}

static const char *tag_file(void)
{
    const char *path = getenv("IRDA_TAG");
    return (path && *path && access(path, F_OK) == 0) ? path : NULL;
}

int get_irda_family_id(void)
{
    return IRDA_FAMILY;
}

intptr_t irda_socket(int irda_family_id)
{
    return socket(irda_family_id, SOCK_STREAM, 0);
}

int irda_bind(intptr_t sock, int irda_family_id, unsigned char *device)
{
    return 0;
}

/* Shuts the socket down without freeing its descriptor, which Mono still holds for the Socket. */
void irda_shutdown(intptr_t sock)
{
    shutdown((int)sock, SHUT_RDWR);
}

/* The list holds the number of devices found, then each one's name; 160 bytes in all. */
int build_device_list(int irda_family_id, intptr_t sock, unsigned char *list)
{
    const char *path = tag_file();
    if (!path)
        return 0;
    const char *name = strrchr(path, '/') ? strrchr(path, '/') + 1 : path;
    memset(list, 0, 160);
    list[0] = 1;
    strncpy((char *)list + 4, name, 155);
    return 1;
}

/* The tag: appends what it receives to its file while in range, and answers with the same bytes. */
static void *tag_run(void *arg)
{
    int fd = (int)(intptr_t)arg;
    unsigned char buf[256];
    ssize_t n;
    while ((n = read(fd, buf, sizeof buf)) > 0) {
        const char *path = tag_file();
        int out = path ? open(path, O_WRONLY | O_APPEND) : -1;
        if (out < 0)
            continue;
        if (write(out, buf, n) == n)
            write(fd, buf, n);
        close(out);
    }
    close(fd);
    return NULL;
}

intptr_t irda_listen_accept(intptr_t sock, unsigned char *device, int irda_family_id)
{
    int pair[2];
    pthread_t tag;
    if (!tag_file() || socketpair(AF_UNIX, SOCK_STREAM, 0, pair) != 0)
        return -1;
    if (pthread_create(&tag, NULL, tag_run, (void *)(intptr_t)pair[1]) != 0) {
        close(pair[0]);
        close(pair[1]);
        return -1;
    }
    pthread_detach(tag);
    return pair[0];
}

int irda_send(intptr_t sock, unsigned char *msg, int len)
{
    return (int)send((int)sock, msg, len, MSG_NOSIGNAL);
}

/* Reads the tag's answer into the 100-byte buffer, waiting up to half a second for it. */
int irda_recv(unsigned char *buffer, intptr_t sock)
{
    struct pollfd p = { (int)sock, POLLIN, 0 };
    if (poll(&p, 1, 500) <= 0)
        return 0;
    ssize_t n = recv((int)sock, buffer, 100, 0);
    return n > 0 ? (int)n : 0;
}
