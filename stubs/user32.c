/*
 * A stand-in for the display, mouse and taskbar side of Windows' user32.dll, for running
 * PicoPicoTimer on Mono under Linux, which has no user32.dll. It holds only the members that
 * src/PicoPicoTimer.cs calls. There is no monitor, mouse or taskbar to command here: each call
 * writes one line on stderr saying what it was asked to do, and returns what Windows returns
 * on success. The build makes it into libuser32.so beside PicoPicoTimer.exe, where Mono finds
 * it for "user32.dll".
 */
#include <stdint.h>
#include <stdio.h>

#define WM_SYSCOMMAND 0x0112
#define SC_MONITORPOWER 0xF170
#define MOUSEEVENTF_MOVE 0x0001

typedef struct {
    int32_t dx;
    int32_t dy;
    int32_t mouseData;
    int32_t dwFlags;
    int32_t time;
    void *dwExtraInfo;
} MOUSEINPUT;

typedef struct {
    int32_t type;
    MOUSEINPUT mi;
} INPUT;

typedef struct {
    uint32_t cbSize;
    void *hwnd;
    uint32_t dwFlags;
    uint32_t uCount;
    uint32_t dwTimeout;
} FLASHWINFO;

intptr_t SendMessage(int32_t hWnd, uint32_t msg, int32_t wParam, int32_t lParam) {
    if (msg == WM_SYSCOMMAND && wParam == SC_MONITORPOWER)
        fprintf(stderr, "user32: SendMessage SC_MONITORPOWER %d: monitor power %s\n", lParam,
                lParam == 2 ? "off" : lParam == -1 ? "on" : "low");
    else
        fprintf(stderr, "user32: SendMessage hWnd %d msg 0x%x wParam 0x%x lParam %d\n", hWnd, msg, wParam, lParam);
    return 0;
}

uint32_t SendInput(uint32_t nInputs, INPUT *pInputs, int32_t cbSize) {
    for (uint32_t i = 0; i < nInputs; i++) {
        INPUT *input = (INPUT *)((char *)pInputs + (size_t)i * cbSize);
        if (input->mi.dwFlags & MOUSEEVENTF_MOVE)
            fprintf(stderr, "user32: SendInput: mouse moved by dx %d dy %d\n", input->mi.dx, input->mi.dy);
    }
    return nInputs;
}

int32_t FlashWindowEx(FLASHWINFO *pfwi) {
    fprintf(stderr, "user32: FlashWindowEx: window %p flashed (flags %u, count %u)\n",
            pfwi->hwnd, pfwi->dwFlags, pfwi->uCount);
    return 0;
}
