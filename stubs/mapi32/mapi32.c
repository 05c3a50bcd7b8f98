/*
 * Stands in for mapi32.dll, the Simple MAPI entry point of a Windows mail client, which this
 * machine lacks. MAPISendMail hands each message to an outbox folder instead of a mail client: the
 * folder named by the environment variable MAPI_OUTBOX gets message-N.txt (flags, sender and
 * recipients by class, subject, attachments, a blank line, then the body) and a copy of each
 * attached file as message-N-<file name>. With no outbox set it fails as a client that cannot log
 * on does.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

typedef uint32_t ULONG;
typedef uintptr_t ULONG_PTR;
typedef ULONG_PTR LHANDLE;

typedef struct {
    ULONG ulReserved;
    ULONG ulRecipClass;
    char *lpszName;
    char *lpszAddress;
    ULONG ulEIDSize;
    void *lpEntryID;
} MapiRecipDesc;

typedef struct {
    ULONG ulReserved;
    ULONG flFlags;
    ULONG nPosition;
    char *lpszPathName;
    char *lpszFileName;
    void *lpFileType;
} MapiFileDesc;

typedef struct {
    ULONG ulReserved;
    char *lpszSubject;
    char *lpszNoteText;
    char *lpszMessageType;
    char *lpszDateReceived;
    char *lpszConversationID;
    ULONG flFlags;
    MapiRecipDesc *lpOriginator;
    ULONG nRecipCount;
    MapiRecipDesc *lpRecips;
    ULONG nFileCount;
    MapiFileDesc *lpFiles;
} MapiMessage;

#define SUCCESS_SUCCESS 0
#define MAPI_E_FAILURE 2
#define MAPI_E_LOGIN_FAILURE 3
#define MAPI_E_ATTACHMENT_NOT_FOUND 11
#define MAPI_E_INVALID_RECIPS 25

static const char *S(const char *s)
{
    return s ? s : "";
}

static const char *BaseName(const char *path)
{
    const char *slash = strrchr(path, '/');
    const char *back = strrchr(path, '\\');
    if (back > slash) slash = back;
    return slash ? slash + 1 : path;
}

static int CopyFile(const char *src, const char *dst)
{
    char buf[8192];
    size_t n;
    FILE *in = fopen(src, "rb"), *out;
    if (!in) return 0;
    out = fopen(dst, "wb");
    if (!out) { fclose(in); return 0; }
    while ((n = fread(buf, 1, sizeof buf, in)) > 0) fwrite(buf, 1, n, out);
    fclose(in);
    return fclose(out) == 0;
}

ULONG MAPISendMail(LHANDLE lhSession, ULONG_PTR ulUIParam, MapiMessage *lpMessage, ULONG flFlags, ULONG ulReserved)
{
    static const char *classes[] = { "From", "To", "Cc", "Bcc" };
    const char *outbox = getenv("MAPI_OUTBOX");
    char path[4096];
    struct stat st;
    FILE *f;
    ULONG i;
    int n;

    if (!outbox || !*outbox) return MAPI_E_LOGIN_FAILURE;
    if (!lpMessage) return MAPI_E_FAILURE;

    for (i = 0; i < lpMessage->nRecipCount; i++)
        if (lpMessage->lpRecips[i].ulRecipClass > 3 || !lpMessage->lpRecips[i].lpszAddress) return MAPI_E_INVALID_RECIPS;
    for (i = 0; i < lpMessage->nFileCount; i++)
        if (!lpMessage->lpFiles[i].lpszPathName || stat(lpMessage->lpFiles[i].lpszPathName, &st) != 0) return MAPI_E_ATTACHMENT_NOT_FOUND;

    for (n = 1;; n++) {
        snprintf(path, sizeof path, "%s/message-%d.txt", outbox, n);
        if (stat(path, &st) != 0) break;
    }
    f = fopen(path, "w");
    if (!f) return MAPI_E_FAILURE;

    fprintf(f, "Flags: %u\n", (unsigned)flFlags);
    if (lpMessage->lpOriginator)
        fprintf(f, "From: %s <%s>\n", S(lpMessage->lpOriginator->lpszName), S(lpMessage->lpOriginator->lpszAddress));
    for (i = 0; i < lpMessage->nRecipCount; i++) {
        MapiRecipDesc *r = &lpMessage->lpRecips[i];
        fprintf(f, "%s: %s <%s>\n", classes[r->ulRecipClass], S(r->lpszName), r->lpszAddress);
    }
    fprintf(f, "Subject: %s\n", S(lpMessage->lpszSubject));
    for (i = 0; i < lpMessage->nFileCount; i++) {
        MapiFileDesc *a = &lpMessage->lpFiles[i];
        const char *name = a->lpszFileName && *a->lpszFileName ? a->lpszFileName : BaseName(a->lpszPathName);
        char copy[4096];
        snprintf(copy, sizeof copy, "%s/message-%d-%s", outbox, n, BaseName(name));
        if (!CopyFile(a->lpszPathName, copy)) { fclose(f); return MAPI_E_ATTACHMENT_NOT_FOUND; }
        fprintf(f, "Attachment: %s\n", name);
    }
    fprintf(f, "\n%s", S(lpMessage->lpszNoteText));
    return fclose(f) == 0 ? SUCCESS_SUCCESS : MAPI_E_FAILURE;
}
