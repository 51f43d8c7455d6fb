/*
 * Stand-in for Gdi32.dll's CreateRoundRectRgn, built as libGdi32.so for Mono's DllImport.
 * Plain: it returns a rectangular region of the given box, made by libgdiplus (the GDI+ that
 * Mono's System.Drawing runs on), which Region.FromHrgn accepts. The rounding of the corners
 * is a renderer's detail and is not drawn.
 */
#include <dlfcn.h>
#include <stddef.h>

typedef struct { int x, y, width, height; } gp_rect;
typedef int (*create_region_rect)(const gp_rect *rect, void **region);

void *CreateRoundRectRgn(int left, int top, int right, int bottom, int widthEllipse, int heightEllipse)
{
    (void)widthEllipse; (void)heightEllipse;
    static create_region_rect create;
    if (!create) {
        void *gdiplus = dlopen("libgdiplus.so.0", RTLD_NOW);
        if (!gdiplus)
            gdiplus = dlopen("libgdiplus.so", RTLD_NOW);
        if (!gdiplus)
            return NULL;
        create = (create_region_rect)dlsym(gdiplus, "GdipCreateRegionRectI");
        if (!create)
            return NULL;
    }
    gp_rect rect = { left, top, right - left, bottom - top };
    void *region = NULL;
    if (create(&rect, &region) != 0)
        return NULL;
    return region;
}
