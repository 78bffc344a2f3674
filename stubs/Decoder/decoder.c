/* Stand-in for the sound-card decoder program "decoder" (the host program that decodes FMS, ZVEI
   and POCSAG from the sound cards set up in decoder.xml). Its process is named "decoder" like the
   real one, so the admin's PageServer.OnApply and the updater, which end every process whose name
   holds "decoder", find it. It prints the soundcard, device and module lines of the decoder.xml it
   is started with, then runs until it is ended.
   With DECODER_TELEGRAMS naming a file of telegrams in monitord's format (one a line), it serves
   them as monitord does on 127.0.0.1 at the port of decoder.xml's tcpsocket section: each client
   is greeted with "100;monitord 2.0svn READY" and gets the telegrams.
   usage: decoder [decoder.xml] */
#include <arpa/inet.h>
#include <signal.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/prctl.h>
#include <sys/socket.h>
#include <unistd.h>

static void serve(int port, const char *telegrams)
{
    struct sockaddr_in addr;
    int one = 1, srv = socket(AF_INET, SOCK_STREAM, 0);
    memset(&addr, 0, sizeof addr);
    addr.sin_family = AF_INET;
    addr.sin_port = htons(port);
    addr.sin_addr.s_addr = htonl(INADDR_LOOPBACK);
    setsockopt(srv, SOL_SOCKET, SO_REUSEADDR, &one, sizeof one);
    if (bind(srv, (struct sockaddr *)&addr, sizeof addr) < 0 || listen(srv, 5) < 0) {
        perror("tcpsocket");
        return;
    }
    printf("listening on 127.0.0.1:%d\n", port);
    fflush(stdout);
    signal(SIGCHLD, SIG_IGN);
    for (;;) {
        int c = accept(srv, NULL, NULL);
        if (c < 0)
            continue;
        if (fork() == 0) {
            char line[1024];
            FILE *f = fopen(telegrams, "r");
            prctl(PR_SET_PDEATHSIG, SIGTERM); /* the connections end with the decoder */
            dprintf(c, "100;monitord 2.0svn READY\r\n");
            while (f != NULL && fgets(line, sizeof line, f) != NULL) {
                line[strcspn(line, "\r\n")] = 0;
                dprintf(c, "%s\r\n", line);
            }
            while (read(c, line, sizeof line) > 0)
                ;
            _exit(0);
        }
        close(c);
    }
}

int main(int argc, char **argv)
{
    int port = 0;
    if (argc > 1) {
        FILE *f = fopen(argv[1], "r");
        char line[1024];
        if (f == NULL) {
            perror(argv[1]);
            return 1;
        }
        while (fgets(line, sizeof line, f) != NULL) {
            char *p = strstr(line, "<port>");
            if (p != NULL && port == 0)
                port = atoi(p + 6);
            if (strstr(line, "<soundcard") || strstr(line, "<device>") || strstr(line, "<channel") ||
                strstr(line, "<module") || strstr(line, "<name>"))
                fputs(line, stdout);
        }
        fclose(f);
    }
    printf("decoder running, pid %d\n", (int)getpid());
    fflush(stdout);
    if (getenv("DECODER_TELEGRAMS") != NULL && port > 0)
        serve(port, getenv("DECODER_TELEGRAMS"));
    for (;;)
        pause();
    return 0;
}
