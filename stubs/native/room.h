/*
 * Stand-in for the exam-room server's side of the native exam DLLs (shared by AlvirioSoapDll.c,
 * ExamineeSoapDll.c, WinLockDlgDll.c): the room server is a folder on this machine, named by the
 * environment variable ALVIRIO_ROOM (default: the folder "room" in the current directory).
 *
 *   roster.txt         one line per examinee: the fields AlvirioLogin returns, separated by '|'
 *   version.txt        the server's program version (CheckVersion)
 *   examtime.txt       the exam time in seconds (ExamReady)
 *   Send/SendFile.zip  the attachments mtomClientGet serves; uploads land in the folder they name
 *   room.log           the notices the PCs send, the lock-state changes and the uploads
 *
 * Strings arrive as UTF-8 (Mono's ANSI marshalling); paths may hold backslashes, turned into '/'.
 */
#ifndef ALVIRIO_ROOM_H
#define ALVIRIO_ROOM_H

#include <errno.h>
#include <ifaddrs.h>
#include <netinet/in.h>
#include <arpa/inet.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include <sys/types.h>
#include <time.h>
#include <unistd.h>

#define MSG_CAP 256    /* 서버 메시지 최대 길이 (호출측 oMessage 용량 1024/2048 이내) */

/* 고사실 폴더 (ALVIRIO_ROOM) 아래의 경로, '\' 는 '/' 로 */
static inline void room_path(char *out, size_t cap, const char *rel)
{
    const char *dir = getenv("ALVIRIO_ROOM");
    char *p;
    snprintf(out, cap, "%s/%s", dir && *dir ? dir : "room", rel ? rel : "");
    for (p = out; *p; p++) if (*p == '\\') *p = '/';
}

/* Windows 경로를 이 기계의 경로로: '\' 를 '/' 로 */
static inline void local_path(char *out, size_t cap, const char *path)
{
    char *p;
    snprintf(out, cap, "%s", path ? path : "");
    for (p = out; *p; p++) if (*p == '\\') *p = '/';
}

/* 호출측 StringBuilder(용량 cap) 에 NUL 포함 cap 바이트 이내로, UTF-8 글자 경계에서 자름 */
static inline void put_out(char *buf, size_t cap, const char *s)
{
    size_t n = strlen(s);
    if (!buf || cap == 0) return;
    if (n > cap - 1) {
        n = cap - 1;
        while (n > 0 && ((unsigned char)s[n] & 0xC0) == 0x80) n--;
    }
    memcpy(buf, s, n);
    buf[n] = 0;
}

/* 고사실 로그(room.log)에 한 줄: 시각, 내용 */
static inline void room_log(const char *fmt, ...)
{
    char path[4096], stamp[32];
    time_t now = time(NULL);
    FILE *f;
    va_list ap;
    room_path(path, sizeof path, "room.log");
    strftime(stamp, sizeof stamp, "%Y-%m-%d %H:%M:%S", localtime(&now));
    if (!(f = fopen(path, "a"))) return;
    fprintf(f, "%s ", stamp);
    va_start(ap, fmt);
    vfprintf(f, fmt, ap);
    va_end(ap);
    fputc('\n', f);
    fclose(f);
}

/* 주소가 이 기계(127.0.0.1, localhost, 호스트 이름, 이 기계의 IP)인지 */
static inline int is_local(const char *addr)
{
    char host[256];
    struct in_addr a;
    struct ifaddrs *ifs, *i;
    int found = 0;
    if (!addr || !*addr) return 0;
    if (!strcasecmp(addr, "localhost")) return 1;
    if (gethostname(host, sizeof host) == 0 && !strcasecmp(addr, host)) return 1;
    if (inet_pton(AF_INET, addr, &a) != 1) return 0;
    if ((ntohl(a.s_addr) >> 24) == 127) return 1;
    if (getifaddrs(&ifs) != 0) return 0;
    for (i = ifs; i && !found; i = i->ifa_next)
        if (i->ifa_addr && i->ifa_addr->sa_family == AF_INET
            && ((struct sockaddr_in *)i->ifa_addr)->sin_addr.s_addr == a.s_addr)
            found = 1;
    freeifaddrs(ifs);
    return found;
}

/* 폴더를 상위부터 만듦 (mkdir -p) */
static inline void make_dirs(const char *dir)
{
    char tmp[4096], *p;
    snprintf(tmp, sizeof tmp, "%s", dir);
    for (p = tmp + 1; *p; p++)
        if (*p == '/') { *p = 0; mkdir(tmp, 0777); *p = '/'; }
    mkdir(tmp, 0777);
}

/* 파일 복사 (덮어씀), 성공 1 */
static inline int copy_file(const char *src, const char *dst)
{
    char buf[65536];
    size_t n;
    int ok = 1;
    FILE *in, *out;
    if (!(in = fopen(src, "rb"))) return 0;
    if (!(out = fopen(dst, "wb"))) { fclose(in); return 0; }
    while ((n = fread(buf, 1, sizeof buf, in)) > 0)
        if (fwrite(buf, 1, n, out) != n) { ok = 0; break; }
    if (ferror(in)) ok = 0;
    fclose(in);
    if (fclose(out) != 0) ok = 0;
    return ok;
}

/* 고사실 폴더의 작은 텍스트 파일 첫 줄 (없으면 "") */
static inline void room_read_line(const char *rel, char *out, size_t cap)
{
    char path[4096];
    FILE *f;
    out[0] = 0;
    room_path(path, sizeof path, rel);
    if (!(f = fopen(path, "r"))) return;
    if (fgets(out, (int)cap, f)) out[strcspn(out, "\r\n")] = 0;
    fclose(f);
}

#endif
