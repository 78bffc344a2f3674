/* Stand-in for the sound-card decoder program "decoder" (the host program that decodes FMS, ZVEI
   and POCSAG from the sound cards set up in decoder.xml). Its process is named "decoder" like the
   real one, so the admin's PageServer.OnApply and the updater, which end every process whose name
   holds "decoder", find it. It prints the soundcard, device and module lines of the decoder.xml it
   is started with, then runs until it is ended.
   usage: decoder [decoder.xml] */
#include <stdio.h>
#include <string.h>
#include <unistd.h>

int main(int argc, char **argv)
{
    if (argc > 1) {
        FILE *f = fopen(argv[1], "r");
        char line[1024];
        if (f == NULL) {
            perror(argv[1]);
            return 1;
        }
        while (fgets(line, sizeof line, f) != NULL) {
            if (strstr(line, "<soundcard") || strstr(line, "<device>") || strstr(line, "<channel") ||
                strstr(line, "<module") || strstr(line, "<name>"))
                fputs(line, stdout);
        }
        fclose(f);
    }
    printf("decoder running, pid %d\n", (int)getpid());
    fflush(stdout);
    for (;;)
        pause();
    return 0;
}
