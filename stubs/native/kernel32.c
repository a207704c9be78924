/* Stands in for the Windows kernel32 process-memory calls (OpenProcess, ReadProcessMemory,
 * CloseHandle) that the DiRT plugin makes, plus WriteProcessMemory for a test playing the game:
 * each running process gets a small address space of written blocks here. Mono finds this library
 * for "kernel32.dll" through the dllmap in BririRo.exe.config (non-Windows only). */
#include <signal.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

struct block { uint32_t pid; uintptr_t address; size_t length; struct block *next; unsigned char bytes[]; };
static struct block *blocks;

void *OpenProcess(uint32_t access, int inherit, uint32_t pid)
{
    return kill((pid_t)pid, 0) == 0 ? (void *)(uintptr_t)pid : NULL;
}

int CloseHandle(void *handle)
{
    return handle != NULL;
}

/* The newest block holding the whole range is read; a range nothing holds fails, as an unreadable
 * address does on Windows. */
int ReadProcessMemory(void *process, uintptr_t address, unsigned char *buffer, uint32_t size, size_t *read)
{
    *read = 0;
    for (struct block *b = blocks; b != NULL; b = b->next)
        if (b->pid == (uint32_t)(uintptr_t)process && address >= b->address && address + size <= b->address + b->length)
        {
            memcpy(buffer, b->bytes + (address - b->address), size);
            *read = size;
            return 1;
        }
    return 0;
}

int WriteProcessMemory(void *process, uintptr_t address, const unsigned char *buffer, uint32_t size, size_t *written)
{
    struct block *b = malloc(sizeof(struct block) + size);
    if (b == NULL)
        return 0;
    b->pid = (uint32_t)(uintptr_t)process;
    b->address = address;
    b->length = size;
    memcpy(b->bytes, buffer, size);
    b->next = blocks;
    blocks = b;
    *written = size;
    return 1;
}
