/* Stand-in for the Windows calls the program imports (user32, shell32, MAPI32), built by the project's
   build and mapped in karPLANER.exe.config, for Mono on Linux: no window lock, the Ctrl keys read from
   the X server's keyboard, the desktop's opener (xdg-open) started with the file, a blank icon of the
   asked size, and each mail written as a .eml file into the folder named by KARPLANER_OUTBOX (default
   /tmp/karplaner-outbox). */
#include <dlfcn.h>
#include <fcntl.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <sys/wait.h>
#include <time.h>
#include <unistd.h>

int LockWindowUpdate(void *hwnd) { return 1; }

static void *library(const char *file, const char *name)
{
    return dlsym(dlopen(file, RTLD_LAZY), name);
}

/* VK_LCONTROL and VK_RCONTROL, held (high bit) as the X server's keyboard tells; no other key is held. */
short GetKeyState(int key)
{
    static void *display;
    unsigned long sym = key == 0xA2 ? 0xffe3 : key == 0xA3 ? 0xffe4 : 0; /* XK_Control_L, XK_Control_R */
    if (!sym) return 0;
    void *(*open)(const char *) = library("libX11.so.6", "XOpenDisplay");
    int (*query)(void *, char *) = library("libX11.so.6", "XQueryKeymap");
    unsigned char (*code)(void *, unsigned long) = library("libX11.so.6", "XKeysymToKeycode");
    if (!display && open) display = open(0);
    if (!display) return 0;
    char keys[32];
    unsigned char c = code(display, sym);
    query(display, keys);
    return keys[c / 8] >> (c % 8) & 1 ? (short)0x8000 : 0;
}

/* FunSys.ShellExecuteInfo */
typedef struct {
    int size; unsigned mask; void *hwnd; const char *verb, *file, *parameters, *directory;
    unsigned show; void *instApp, *idList; const char *cls; void *hkeyClass; unsigned hotKey; void *icon, *monitor;
} ShellExecuteInfo;

/* Starts the desktop's opener with a file or an address, detached: the opener keeps none of the
   program's files or its console. Also used by the Process stand-in (Process.cs). */
int DesktopOpen(const char *file)
{
    /* a path the program joined with backslashes gets this machine's slashes; addresses stay as they are */
    char path[4096];
    snprintf(path, sizeof path, "%s", file);
    if (!strstr(path, "://") && strncmp(path, "mailto:", 7))
        for (char *c = path; *c; c++) if (*c == '\\') *c = '/';
    file = path;
    pid_t p = fork();
    if (p == 0) {
        if (fork() == 0) {
            int null = open("/dev/null", O_RDWR);
            for (int fd = 0; fd < 3; fd++) dup2(null, fd);
            for (int fd = 3; fd < 1024; fd++) close(fd);
            execlp("xdg-open", "xdg-open", file, (char *)0);
        }
        _exit(0);
    }
    if (p > 0) waitpid(p, 0, 0);
    return p > 0;
}

int ShellExecuteEx(ShellExecuteInfo *info)
{
    return DesktopOpen(info->file);
}

/* FileIconLoader's SHFILEINFO; the icon is a libgdiplus bitmap, which Icon.FromHandle takes. */
typedef struct { void *icon; int index; unsigned attributes; char displayName[260]; char typeName[80]; } FileInfo;

static void *gdiplus(const char *name)
{
    return library("libgdiplus.so.0", name);
}

void *SHGetFileInfo(const char *path, unsigned attributes, FileInfo *info, unsigned size, unsigned flags)
{
    int px = (flags & 1) ? 16 : 32; /* SHGFI_SMALLICON */
    int (*create)(int, int, int, int, void *, void **) = gdiplus("GdipCreateBitmapFromScan0");
    info->icon = 0;
    create(px, px, 0, 0x26200A /* 32bpp ARGB */, 0, &info->icon);
    return info->icon;
}

int DestroyIcon(void *icon)
{
    int (*dispose)(void *) = gdiplus("GdipDisposeImage");
    return dispose(icon) == 0;
}

/* Simple MAPI, as MAPI.cs lays it out */
typedef struct { unsigned reserved, recipClass; const char *name, *address; unsigned entryIdSize; void *entryId; } MapiRecipDesc;
typedef struct { unsigned reserved, flags, position; const char *path, *name; void *type; } MapiFileDesc;
typedef struct {
    unsigned reserved; const char *subject, *noteText, *messageType, *dateReceived, *conversationId;
    unsigned flags; MapiRecipDesc *originator; unsigned recipCount; MapiRecipDesc *recips;
    unsigned fileCount; MapiFileDesc *files;
} MapiMessage;

static void base64(FILE *out, const unsigned char *data, size_t n)
{
    static const char abc[] = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";
    for (size_t i = 0; i < n; i += 3) {
        unsigned v = data[i] << 16 | (i + 1 < n ? data[i + 1] << 8 : 0) | (i + 2 < n ? data[i + 2] : 0);
        fprintf(out, "%c%c%c%c", abc[v >> 18 & 63], abc[v >> 12 & 63],
                i + 1 < n ? abc[v >> 6 & 63] : '=', i + 2 < n ? abc[v & 63] : '=');
        if (i % 57 == 54) fputs("\r\n", out);
    }
}

unsigned MAPISendMail(void *session, void *hwnd, MapiMessage *msg, unsigned flags, unsigned reserved)
{
    static int count;
    const char *dir = getenv("KARPLANER_OUTBOX") ? getenv("KARPLANER_OUTBOX") : "/tmp/karplaner-outbox";
    char name[4096];
    mkdir(dir, 0777);
    snprintf(name, sizeof name, "%s/%ld-%d-%d.eml", dir, (long)time(0), (int)getpid(), ++count);
    FILE *out = fopen(name, "wb");
    if (!out) return 2; /* MAPI_E_FAILURE */
    for (unsigned i = 0; i < msg->recipCount; i++)
        fprintf(out, "To: %s\r\n", msg->recips[i].address ? msg->recips[i].address : msg->recips[i].name);
    fputs("Subject: =?UTF-8?B?", out);
    base64(out, (const unsigned char *)(msg->subject ? msg->subject : ""), msg->subject ? strlen(msg->subject) : 0);
    fputs("?=\r\nMIME-Version: 1.0\r\nContent-Type: multipart/mixed; boundary=\"karplaner\"\r\n\r\n"
          "--karplaner\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Transfer-Encoding: 8bit\r\n\r\n", out);
    fprintf(out, "%s\r\n", msg->noteText ? msg->noteText : "");
    for (unsigned i = 0; i < msg->fileCount; i++) {
        const char *path = msg->files[i].path, *base = strrchr(path, '/');
        base = msg->files[i].name ? msg->files[i].name : base ? base + 1 : path;
        FILE *in = fopen(path, "rb");
        if (!in) { fclose(out); return 15; /* MAPI_E_ATTACHMENT_NOT_FOUND */ }
        fseek(in, 0, SEEK_END);
        long n = ftell(in);
        unsigned char *data = malloc(n > 0 ? n : 1);
        fseek(in, 0, SEEK_SET);
        n = fread(data, 1, n, in);
        fclose(in);
        fprintf(out, "--karplaner\r\nContent-Type: application/octet-stream; name=\"%s\"\r\n"
                     "Content-Disposition: attachment; filename=\"%s\"\r\nContent-Transfer-Encoding: base64\r\n\r\n", base, base);
        base64(out, data, n);
        fputs("\r\n", out);
        free(data);
    }
    fputs("--karplaner--\r\n", out);
    fclose(out);
    return 0;
}
