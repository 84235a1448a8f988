/* Stand-in for the main program BriviNor that the updater closes and starts again:
   it only stays running until it is killed. Built with cc into brivinor.exe beside DorriRel.exe. */
#include <unistd.h>

int main(void)
{
    for (;;)
    {
        pause();
    }
}
