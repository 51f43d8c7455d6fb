/*
 * Stand-in for Gdi32.dll's CreateRoundRectRgn and DeleteObject, built as libGdi32.so for
 * Mono's DllImport. Plain: CreateRoundRectRgn returns a rectangular region of the given box,
 * made by libgdiplus (the GDI+ that Mono's System.Drawing runs on), which Region.FromHrgn
 * copies. The rounding of the corners is a renderer's detail and is not drawn. DeleteObject
 * frees such a region.
 */
#include <dlfcn.h>
#include <stddef.h>

typedef struct { int x, y, width, height; } gp_rect;
typedef int (*create_region_rect)(const gp_rect *rect, void **region);
typedef int (*delete_region)(void *region);

static void *gdiplus_function(const char *name)
{
    static void *gdiplus;
    if (!gdiplus)
        gdiplus = dlopen("libgdiplus.so.0", RTLD_NOW);
    if (!gdiplus)
        gdiplus = dlopen("libgdiplus.so", RTLD_NOW);
    return gdiplus ? dlsym(gdiplus, name) : NULL;
}

void *CreateRoundRectRgn(int left, int top, int right, int bottom, int widthEllipse, int heightEllipse)
{
    (void)widthEllipse; (void)heightEllipse;
    static create_region_rect create;
    if (!create)
        create = (create_region_rect)gdiplus_function("GdipCreateRegionRectI");
    if (!create)
        return NULL;
    gp_rect rect = { left, top, right - left, bottom - top };
    void *region = NULL;
    if (create(&rect, &region) != 0)
        return NULL;
    return region;
}

int DeleteObject(void *region)
{
    static delete_region destroy;
    if (!destroy)
        destroy = (delete_region)gdiplus_function("GdipDeleteRegion");
    return region && destroy && destroy(region) == 0;
}
