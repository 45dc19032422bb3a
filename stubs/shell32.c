/* Stand-in for Windows' shell32.dll: ShellExecute opens a file or page with the program Windows
   has for it. Here it records each request (the file or page, then its parameters) as a line of
   $STUB_DIR/opened, and answers as Windows does when the program starts (a value above 32). */
#include <stdio.h>
#include <stdlib.h>
#include <sys/stat.h>

void *ShellExecute(void *hwnd, const char *verb, const char *file, const char *params, const char *dir, int show)
{
    char p[4096];
    const char *d = getenv("STUB_DIR");
    FILE *f;
    if (!d || !*d) d = "/tmp/hotspot-stubs";
    mkdir(d, 0755);
    snprintf(p, sizeof p, "%s/opened", d);
    if (!file || !(f = fopen(p, "a"))) return (void *)2;   /* SE_ERR_FNF */
    fprintf(f, "%s%s%s\n", file, params ? " " : "", params ? params : "");
    fclose(f);
    return (void *)33;
}
