/*
 * Stand-in for AlvirioSoapDll.dll, the exam-room server client of the exam PC (SOAP/MTOM): login,
 * file get and put, the notices to the server and the exam countdown. The room server is the
 * folder of room.h (ALVIRIO_ROOM); a call to an address that is not this machine fails as an
 * unreachable server does. Only the functions the client and the connection test call, with
 * their signatures (004 WinAPIManager.cs); BOOL is a 4-byte int. Output buffers are filled within
 * the capacities the callers give (FrmExamineeReg.login, FrmExamineeMain).
 */
#include "room.h"
#include <sys/socket.h>

#define ROSTER_FIELDS 12   /* 수험번호|좌석|성명|과목|시험구분|세부구분|버전|대표종목|종목|과정|교시|고사실 */

/* 서버에 닿을 수 있는지: 이 기계가 아니면 연결 실패 메시지 */
static int reach(const char *ip, int port, char *oMessage, size_t cap)
{
    char msg[MSG_CAP];
    if (is_local(ip)) return 1;
    snprintf(msg, sizeof msg, "고사실 서버(%s:%d)에 연결할 수 없습니다.", ip ? ip : "", port);
    put_out(oMessage, cap, msg);
    return 0;
}

/* 명단(roster.txt)에서 수험번호의 줄을 찾아 필드로 나눔, 찾으면 1 */
static int find_examinee(const char *no, char *line, size_t cap, char **f)
{
    char path[4096];
    FILE *r;
    int n, found = 0;
    room_path(path, sizeof path, "roster.txt");
    if (!no || !(r = fopen(path, "r"))) return 0;
    while (!found && fgets(line, (int)cap, r)) {
        char *p = line;
        line[strcspn(line, "\r\n")] = 0;
        if (line[0] == '#' || !line[0]) continue;
        for (n = 0; n < ROSTER_FIELDS; n++) {
            f[n] = p;
            if ((p = strchr(p, '|'))) *p++ = 0; else { p = ""; }
        }
        found = !strcmp(f[0], no);
    }
    fclose(r);
    return found;
}

/* 수험번호가 명단에 있는지, 없으면 서버 메시지 */
static int on_roster(const char *no, char *oMessage, size_t cap)
{
    char line[1024], *f[ROSTER_FIELDS], msg[MSG_CAP];
    if (find_examinee(no, line, sizeof line, f)) return 1;
    snprintf(msg, sizeof msg, "등록되지 않은 수험번호입니다. (%s)", no ? no : "");
    put_out(oMessage, cap, msg);
    return 0;
}

/* ---- 시험 시간 (초 단위, 종료 후 음수) ---- */

static struct timespec exam_start;
static int exam_total, exam_started;

void ExamStartTime(int TestToalSec)
{
    clock_gettime(CLOCK_MONOTONIC, &exam_start);
    exam_total = TestToalSec;
    exam_started = 1;
}

int GetRestExamTime(void)
{
    struct timespec now;
    long long ms;
    if (!exam_started) return 0;
    clock_gettime(CLOCK_MONOTONIC, &now);
    ms = (now.tv_sec - exam_start.tv_sec) * 1000LL + (now.tv_nsec - exam_start.tv_nsec) / 1000000;
    return exam_total - (int)(ms / 1000);
}

/* ---- 로그인 ---- */

int AlvirioLogin(const char *endpoint, int iPort, const char *iExamineeNo,
                 char *oPcNo, char *oExamineeName, char *oSubject, char *oExamclass,
                 char *oSubExamclass, char *oVersion, char *oCcode, char *oScode,
                 char *oCurriCode, char *oTimeClass, char *oMinorCode, char *oMessage)
{
    /* 호출측(FrmExamineeReg.login) StringBuilder 용량 */
    static const size_t cap[ROSTER_FIELDS] = { 0, 4, 10, 64, 32, 8, 8, 8, 8, 8, 4, 4 };
    char *out[ROSTER_FIELDS] = { NULL, oPcNo, oExamineeName, oSubject, oExamclass, oSubExamclass,
                                 oVersion, oCcode, oScode, oCurriCode, oTimeClass, oMinorCode };
    char line[1024], *f[ROSTER_FIELDS];
    int i;
    if (!reach(endpoint, iPort, oMessage, 1024)) return 0;
    if (!find_examinee(iExamineeNo, line, sizeof line, f)) {
        room_log("AlvirioLogin %s: 명단에 없음", iExamineeNo ? iExamineeNo : "");
        return on_roster(iExamineeNo, oMessage, 1024);
    }
    for (i = 1; i < ROSTER_FIELDS; i++) put_out(out[i], cap[i], f[i]);
    put_out(oMessage, 1024, "");
    room_log("AlvirioLogin %s: 좌석 %s %s %s", iExamineeNo, f[1], f[2], f[3]);
    return 1;
}

/* ---- 서버로 보내는 알림 ---- */

int ExamReady(const char *ipAddr, int iPort, const char *iExamineeNo, char *oExamTime, char *oMessage)
{
    char t[32];
    if (!reach(ipAddr, iPort, oMessage, 2048) || !on_roster(iExamineeNo, oMessage, 2048)) return 0;
    room_read_line("examtime.txt", t, sizeof t);
    put_out(oExamTime, 5, t);
    put_out(oMessage, 2048, "시험 준비 완료를 받았습니다.");
    room_log("ExamReady %s", iExamineeNo);
    return 1;
}

static int notice(const char *name, const char *ipAddr, int iPort, const char *no, char *oMessage)
{
    char msg[MSG_CAP];
    if (!reach(ipAddr, iPort, oMessage, 2048) || !on_roster(no, oMessage, 2048)) return 0;
    snprintf(msg, sizeof msg, "%s 을(를) 받았습니다.", name);
    put_out(oMessage, 2048, msg);
    room_log("%s %s", name, no);
    return 1;
}

int ExamExit(const char *ipAddr, int iPort, const char *iExamineeNo, char *oMessage)
{ return notice("ExamExit", ipAddr, iPort, iExamineeNo, oMessage); }

int AppExit(const char *ipAddr, int iPort, const char *iExamineeNo, char *oMessage)
{ return notice("AppExit", ipAddr, iPort, iExamineeNo, oMessage); }

int ExamAcceptExit(const char *ipAddr, int iPort, const char *iExamineeNo, char *oMessage)
{ return notice("ExamAcceptExit", ipAddr, iPort, iExamineeNo, oMessage); }

/* ---- 파일 받기 / 보내기 ---- */

/* 고사실의 remoteDir/fileName 을 localDir/fileName 으로 (덮어씀) */
int mtomClientGet(const char *iIpAddr, int iPort, const char *iRemoteDir, const char *iLocalDir, const char *iFileName)
{
    char rel[4096], src[4096], dir[4096], dst[8192];
    if (!is_local(iIpAddr) || !iFileName) return 0;
    snprintf(rel, sizeof rel, "%s/%s", iRemoteDir ? iRemoteDir : "", iFileName);
    room_path(src, sizeof src, rel);
    local_path(dir, sizeof dir, iLocalDir);
    make_dirs(dir);
    snprintf(dst, sizeof dst, "%s/%s", dir, iFileName);
    return copy_file(src, dst);
}

int mtomClientTestGet(const char *iIpAddr, int iPort, const char *iRemoteDir, const char *iLocalDir, const char *iFileName)
{ return mtomClientGet(iIpAddr, iPort, iRemoteDir, iLocalDir, iFileName); }

/* 로컬 파일(전체 경로)을 고사실의 remoteDir 아래 같은 이름으로 */
static int put_file(const char *iIpAddr, const char *iRemoteDir, const char *iFileName, const char *who)
{
    char src[4096], dir[4096], dst[8192], *base;
    if (!is_local(iIpAddr) || !iFileName) return 0;
    local_path(src, sizeof src, iFileName);
    base = strrchr(src, '/') ? strrchr(src, '/') + 1 : src;
    room_path(dir, sizeof dir, iRemoteDir);
    make_dirs(dir);
    snprintf(dst, sizeof dst, "%s/%s", dir, base);
    if (!copy_file(src, dst)) return 0;
    room_log("%s %s%s", who, iRemoteDir ? iRemoteDir : "", base);
    return 1;
}

int mtomClientPut(const char *iIpAddr, int iPort, const char *iRemoteDir, const char *iFileName, const char *iExamNO, const char *iSendtype)
{
    char who[256];
    snprintf(who, sizeof who, "mtomClientPut(%s %s)", iExamNO ? iExamNO : "", iSendtype ? iSendtype : "");
    return put_file(iIpAddr, iRemoteDir, iFileName, who);
}

int mtomClientTestPut(const char *iIpAddr, int iPort, const char *iRemoteDir, const char *iFileName)
{ return put_file(iIpAddr, iRemoteDir, iFileName, "mtomClientTestPut"); }

/* ---- 연결 테스트 ---- */

/* PC 번호가 명단의 좌석이면 성공, 아니면 oErrPcNo 에 그 번호 (용량 4 가정) */
int setExamineePCNO(const char *ipAddr, int iPort, const char *iPcNo, char *oErrPcNo, char *oRetCode, char *oMessage)
{
    char path[4096], line[1024], msg[MSG_CAP];
    FILE *r;
    int found = 0;
    if (!reach(ipAddr, iPort, oMessage, MSG_CAP)) return 0;
    room_path(path, sizeof path, "roster.txt");
    if ((r = fopen(path, "r"))) {
        while (!found && fgets(line, sizeof line, r)) {
            char *seat = strchr(line, '|'), *end;
            if (line[0] == '#' || !seat) continue;
            seat++;
            if ((end = strchr(seat, '|'))) *end = 0;
            found = iPcNo && !strcmp(seat, iPcNo);
        }
        fclose(r);
    }
    put_out(oErrPcNo, 4, found ? "" : (iPcNo ? iPcNo : ""));
    put_out(oRetCode, 4, found ? "1" : "0");
    snprintf(msg, sizeof msg, found ? "PC 번호 %s 설정 완료" : "고사실에 없는 PC 번호입니다. (%s)", iPcNo ? iPcNo : "");
    put_out(oMessage, MSG_CAP, msg);
    room_log("setExamineePCNO %s: %s", iPcNo ? iPcNo : "", found ? "설정" : "없음");
    return found;
}

int TestReport(const char *ipAddr, int iPort, const char *iPcNO, const char *iErrPcNo, const char *iConnectRet,
               const char *iVersionRet, const char *iPcNoRet, const char *iFileSendRet, const char *iFileRecvRet,
               const char *iExamineeName, char *oMessage)
{
    if (!reach(ipAddr, iPort, oMessage, MSG_CAP)) return 0;
    room_log("TestReport PC %s 에러PC %s 연결 %s 버전 %s PC번호 %s 전송 %s 수신 %s 성명 %s",
             iPcNO, iErrPcNo, iConnectRet, iVersionRet, iPcNoRet, iFileSendRet, iFileRecvRet, iExamineeName);
    put_out(oMessage, MSG_CAP, "테스트 결과를 받았습니다.");
    return 1;
}

int CheckVersion(const char *ipAddr, int iPort, const char *iVersion, char *oMessage)
{
    char v[64], msg[MSG_CAP];
    int same;
    if (!reach(ipAddr, iPort, oMessage, MSG_CAP)) return 0;
    room_read_line("version.txt", v, sizeof v);
    same = iVersion && !strcmp(v, iVersion);
    snprintf(msg, sizeof msg, same ? "버전이 일치합니다. (%s)" : "서버 버전(%s)과 다릅니다.", v);
    put_out(oMessage, MSG_CAP, msg);
    return same;
}

/* 서버가 이 PC의 제어 서비스(iPCPort)로 되걸어 응답을 받음 */
int LoopBack(const char *ipAddr, int iPort, int iPCPort, char *oMessage)
{
    struct sockaddr_in a;
    struct timeval tv = { 3, 0 };
    char reply[128] = "", msg[MSG_CAP];
    int s, n, ok = 0;
    if (!reach(ipAddr, iPort, oMessage, MSG_CAP)) return 0;
    memset(&a, 0, sizeof a);
    a.sin_family = AF_INET;
    a.sin_port = htons((unsigned short)iPCPort);
    a.sin_addr.s_addr = htonl(INADDR_LOOPBACK);
    if ((s = socket(AF_INET, SOCK_STREAM, 0)) >= 0) {
        setsockopt(s, SOL_SOCKET, SO_RCVTIMEO, &tv, sizeof tv);
        if (connect(s, (struct sockaddr *)&a, sizeof a) == 0 && write(s, "0 LoopBack\n", 11) == 11
            && (n = (int)read(s, reply, sizeof reply - 1)) > 0) {
            reply[n] = 0;
            reply[strcspn(reply, "\r\n")] = 0;
            ok = !strncmp(reply, "OK", 2);
        }
        close(s);
    }
    snprintf(msg, sizeof msg, ok ? "PC 제어 서비스(포트 %d) 응답: %s" : "PC 제어 서비스(포트 %d)에 연결할 수 없습니다.%s", iPCPort, reply);
    put_out(oMessage, MSG_CAP, msg);
    return ok;
}
