/*
 * Stand-in for WinLockDlgDll.dll, the lock screen that covers the exam PC (a device-like overlay
 * bound to the client's main window). Each lock-state change is printed and written to the room
 * log (room.h); nothing is drawn.
 */
#include "room.h"

static void lock_state(const char *state)
{
    printf("[잠금화면] %s\n", state);
    fflush(stdout);
    room_log("잠금화면 %s", state);
}

void InitLockScreen(void *hwnd)
{
    char s[64];
    snprintf(s, sizeof s, "준비 (창 %p)", hwnd);
    lock_state(s);
}

void DestoryLockScreen(void)
{
    lock_state("해제");
}

void LockScreenExamEnd(const char *Subject)
{
    char s[256];
    snprintf(s, sizeof s, "시험시간 종료 잠금 (%s)", Subject ? Subject : "");
    lock_state(s);
}

void LockScreenProgramEnd(const char *Subject)
{
    char s[256];
    snprintf(s, sizeof s, "프로그램 종료 잠금 (%s)", Subject ? Subject : "");
    lock_state(s);
}

void ExamEndLock(void)
{
    lock_state("수험자 시험 종료 잠금");
}

void LockScreenKillTimer(void)
{
    lock_state("잠금 타이머 중지");
}
