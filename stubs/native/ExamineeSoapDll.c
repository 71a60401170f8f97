/*
 * Stand-in for ExamineeSoapDll.dll, the PC control service through which the exam-room server
 * commands this PC. PcControlServiceStart(port, hwnd) listens on 127.0.0.1:port until
 * PcControlServiceStop; each command is one line "<message number> <text>" (stubs/bin/room-command
 * sends one). The command is posted to the window hwnd as that window message, through Mono's
 * System.Windows.Forms.XplatUI.PostMessage called with the embedding API (the symbols resolve from
 * the running mono), with the LParam FrmExamineeMain.WndProc reads:
 *   1134, 1137, 1138, 1174  a pointer to a struct holding one char* (seconds or the notice)
 *   1184                    the char* itself
 *   others                  0
 * and then answered "OK <number>". With hwnd 0 (program 002) a command is only answered.
 */
#include <errno.h>
#include <netinet/in.h>
#include <poll.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <unistd.h>
#include <mono/metadata/appdomain.h>
#include <mono/metadata/assembly.h>
#include <mono/metadata/debug-helpers.h>
#include <mono/metadata/threads.h>

static volatile int service_stop;

/* System.Windows.Forms 어셈블리 찾기 */
static void find_swf(void *assembly, void *user)
{
    MonoImage *img = mono_assembly_get_image((MonoAssembly *)assembly);
    if (!*(MonoImage **)user && !strcmp(mono_image_get_name(img), "System.Windows.Forms"))
        *(MonoImage **)user = img;
}

/* XplatUI.PostMessage(hwnd, msg, 0, lparam) 호출, 성공 1 */
static int post_message(void *hwnd, int msg, void *lparam)
{
    static MonoMethod *post;
    MonoImage *swf = NULL;
    MonoObject *exc = NULL, *ret;
    void *wparam = NULL, *args[4];
    /* 서비스는 Start 를 부른 관리 스레드에서 돌므로 그 도메인(테스트의 AppDomain 등)에서 부름 */
    if (!mono_domain_get()) mono_thread_attach(mono_get_root_domain());
    if (!post) {
        MonoMethodDesc *desc = mono_method_desc_new("System.Windows.Forms.XplatUI:PostMessage", 1);
        mono_assembly_foreach((MonoFunc)find_swf, &swf);
        if (swf) post = mono_method_desc_search_in_image(desc, swf);
        mono_method_desc_free(desc);
        if (!post) return 0;
    }
    args[0] = &hwnd; args[1] = &msg; args[2] = &wparam; args[3] = &lparam;
    ret = mono_runtime_invoke(post, NULL, args, &exc);
    return !exc && ret && *(unsigned char *)mono_object_unbox(ret);
}

/* 명령 한 줄을 창 메시지로; LParam 이 가리키는 메모리는 호출 뒤에도 남김 (WndProc 가 나중에 읽음) */
static int deliver(void *hwnd, int msg, const char *text)
{
    void *lparam = NULL;
    if (msg == 1134 || msg == 1137 || msg == 1138 || msg == 1174) {
        char **holder = malloc(sizeof(char *));
        *holder = strdup(text);
        lparam = holder;
    } else if (msg == 1184) {
        lparam = strdup(text);
    }
    return post_message(hwnd, msg, lparam);
}

/* 연결 하나: 한 줄 읽고 전달, 응답 */
static void serve(int c, void *hwnd)
{
    char line[4096], reply[64], *text;
    size_t len = 0;
    ssize_t n;
    int msg, ok = 1;
    struct timeval tv = { 5, 0 };
    setsockopt(c, SOL_SOCKET, SO_RCVTIMEO, &tv, sizeof tv);
    while (len < sizeof line - 1 && (n = read(c, line + len, sizeof line - 1 - len)) > 0) {
        len += (size_t)n;
        line[len] = 0;
        if (strchr(line, '\n')) break;
    }
    line[len] = 0;
    line[strcspn(line, "\r\n")] = 0;
    msg = (int)strtol(line, &text, 10);
    if (text == line) {
        snprintf(reply, sizeof reply, "ERR 명령 형식: <번호> <내용>\n");
    } else {
        if (*text == ' ') text++;
        if (hwnd && msg > 0) ok = deliver(hwnd, msg, text);
        printf("[PC 제어 서비스] %d %s%s\n", msg, text, ok ? "" : " (전달 실패)");
        fflush(stdout);
        snprintf(reply, sizeof reply, ok ? "OK %d\n" : "FAIL %d\n", msg);
    }
    if (write(c, reply, strlen(reply)) < 0) { /* 응답 실패는 무시 */ }
    close(c);
}

int PcControlServiceStart(int port, void *hwnd)
{
    struct sockaddr_in a;
    struct pollfd p;
    int s, one = 1;
    service_stop = 0;
    if ((s = socket(AF_INET, SOCK_STREAM, 0)) < 0) return -1;
    setsockopt(s, SOL_SOCKET, SO_REUSEADDR, &one, sizeof one);
    memset(&a, 0, sizeof a);
    a.sin_family = AF_INET;
    a.sin_port = htons((unsigned short)port);
    a.sin_addr.s_addr = htonl(INADDR_LOOPBACK);
    if (bind(s, (struct sockaddr *)&a, sizeof a) != 0 || listen(s, 8) != 0) {
        fprintf(stderr, "[PC 제어 서비스] 포트 %d 를 열 수 없습니다: %s\n", port, strerror(errno));
        close(s);
        return -1;
    }
    p.fd = s;
    p.events = POLLIN;
    while (!service_stop) {
        if (poll(&p, 1, 200) > 0) {
            int c = accept(s, NULL, NULL);
            if (c >= 0) serve(c, hwnd);
        }
    }
    close(s);
    return 0;
}

void PcControlServiceStop(void)
{
    service_stop = 1;
}
