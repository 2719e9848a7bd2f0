/* A stand-in for a fiscal printer on a serial line, which can't be had here. It opens a
   pseudo-terminal, gives its line the name that the program's settings hold as the port (a
   link to it), and appends every byte that arrives to a file, so a receipt can be read.
   Usage: fiscal-device PORT RECEIVED-FILE; it runs until it is ended. */
#define _GNU_SOURCE
#include <fcntl.h>
#include <signal.h>
#include <stdio.h>
#include <stdlib.h>
#include <termios.h>
#include <unistd.h>

static const char *port;

static void end(int sig)
{
    unlink(port);
    _exit(0);
}

int main(int argc, char **argv)
{
    if (argc != 3) {
        fprintf(stderr, "usage: %s PORT RECEIVED-FILE\n", argv[0]);
        return 2;
    }
    port = argv[1];
    int master = posix_openpt(O_RDWR | O_NOCTTY);
    if (master < 0 || grantpt(master) || unlockpt(master)) {
        perror("pseudo-terminal");
        return 1;
    }
    /* The device keeps the line open itself, so it stays up between the program's uses, and
       takes the bytes as they come (raw). */
    int line = open(ptsname(master), O_RDWR | O_NOCTTY);
    struct termios t;
    tcgetattr(line, &t);
    cfmakeraw(&t);
    tcsetattr(line, TCSANOW, &t);
    int out = open(argv[2], O_WRONLY | O_CREAT | O_APPEND, 0644);
    if (out < 0) {
        perror(argv[2]);
        return 1;
    }
    unlink(port);
    if (symlink(ptsname(master), port)) {
        perror(port);
        return 1;
    }
    signal(SIGTERM, end);
    signal(SIGINT, end);
    char buf[4096];
    ssize_t n;
    while ((n = read(master, buf, sizeof buf)) > 0) {
        if (write(out, buf, n) != n) {
            perror(argv[2]);
            break;
        }
    }
    unlink(port);
    return 0;
}
