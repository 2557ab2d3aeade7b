/*
 * Stands in for GREServer.dll, the native 3D renderer that 024 RenderLib (Render.cs, Check.cs)
 * calls through DllImport, and for the two user32 window calls Render makes on its window
 * (SetParent, MoveWindow; mapped here by NORBEVIA.UIProcessBase.dll.config under Mono).
 * It renders nothing: a "render window" is a small record of its parent and placement, object
 * and view commands are accepted and dropped, and pixel queries find nothing.
 */
#include <stdlib.h>
#include <stdint.h>

typedef struct {
    void *parent;
    int x, y, width, height;
    int tooltipMode;
} RenderWindow;

typedef struct {
    float nSize;
    int bBold;
    const char *fontName;
    int fontNameLength;
} FONT;

void *CreateRenderWindow(void)
{
    return calloc(1, sizeof(RenderWindow));
}

void DestroyRenderWindow(void *wnd)
{
    free(wnd);
}

void DoObjectManagement(void *wnd, uint32_t command, uint32_t key, void *p1, void *p2) {}

void DoObjectManagement3(void *wnd, uint32_t command, uint32_t key, void *p1, void *p2, void *p3) {}

/* Lists of keys: the renderer holds no object, so the list is empty. */
void DoObjectManagement2(void *wnd, uint32_t command, uint32_t key, int *size, void *outArray)
{
    if (size) *size = 0;
}

void DoViewOperation(void *wnd, uint32_t command, void *p1, void *p2) {}

void DoPixelQuery(void *wnd, uint32_t query, void *p1, void *p2) {}

/* Objects under the given pixels: nothing is drawn, so nothing is hit. */
void DoPixelQuery2(void *wnd, uint32_t query, void *p1, void *p2, int *size, uint32_t *outArray)
{
    if (size) *size = 0;
}

/* Returns the previous tooltip mode. */
int SetTooltipMode(void *wnd, int mode)
{
    RenderWindow *w = (RenderWindow *)wnd;
    int previous = 0;
    if (w) { previous = w->tooltipMode; w->tooltipMode = mode; }
    return previous;
}

void SetDiffLight(void *wnd, float r, float g, float b) {}
void SetAmbLight(void *wnd, float r, float g, float b) {}
void SetSpecLight(void *wnd, float r, float g, float b) {}
void SetLightPos(void *wnd, float x, float y, float z) {}
void SetFontSizeEx(void *wnd, uint32_t key, FONT font) {}

/* No DirectX device is available to this stand-in. */
int DirectXInstalled(void)
{
    return 0;
}

/* user32 SetParent for the render window: records the parent, returns the previous one. */
intptr_t GRE_SetParent(void *child, void *parent)
{
    RenderWindow *w = (RenderWindow *)child;
    intptr_t previous = 0;
    if (w) { previous = (intptr_t)w->parent; w->parent = parent; }
    return previous;
}

/* user32 MoveWindow for the render window: records the placement. */
int GRE_MoveWindow(void *wnd, int x, int y, int width, int height, int repaint)
{
    RenderWindow *w = (RenderWindow *)wnd;
    if (!w) return 0;
    w->x = x; w->y = y; w->width = width; w->height = height;
    return 1;
}
