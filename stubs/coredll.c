/*
 * Stand-in for Windows CE's coredll.dll: only the named mutex that
 * Coletor/SingleInstanceApplication.cs imports (CreateMutex, ReleaseMutex).
 * A mutex is a non-blocking flock on a file named after it in the temp folder.
 * Mono reads errno as the last Win32 error of a SetLastError import, so
 * CreateMutex leaves 183 (ERROR_ALREADY_EXISTS) there when another process
 * holds the mutex, and 0 otherwise.
 */
#include <errno.h>
#include <fcntl.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <sys/file.h>
#include <unistd.h>

#define ERROR_ALREADY_EXISTS 183

intptr_t CreateMutex(void *atributos, int possuir, const char *nome)
{
    char caminho[4096];
    const char *pasta = getenv("TMPDIR");
    int arquivo;
    int ocupado;

    (void) atributos;
    (void) possuir;
    snprintf(caminho, sizeof caminho, "%s/coredll-mutex-%s.lock",
             pasta != NULL && *pasta != '\0' ? pasta : "/tmp", nome != NULL ? nome : "");
    arquivo = open(caminho, O_RDWR | O_CREAT, 0666);
    if (arquivo < 0)
        return 0;
    ocupado = flock(arquivo, LOCK_EX | LOCK_NB) != 0 && errno == EWOULDBLOCK;
    errno = ocupado ? ERROR_ALREADY_EXISTS : 0;
    return (intptr_t) arquivo + 1;
}

int ReleaseMutex(intptr_t mutex)
{
    if (mutex <= 0)
        return 0;
    flock((int) (mutex - 1), LOCK_UN);
    close((int) (mutex - 1));
    return 1;
}
