/* Stand-in for the programs that the container starts and watches: the book (zKitap.exe) and
   the browser (iexplore, iexplore.exe). Prints the arguments it was given and stays until it
   is ended. */
#include <stdio.h>
#include <unistd.h>

int main(int argc, char **argv)
{
    for (int i = 1; i < argc; i++)
        printf(i + 1 < argc ? "%s " : "%s\n", argv[i]);
    fflush(stdout);
    for (;;)
        pause();
}
