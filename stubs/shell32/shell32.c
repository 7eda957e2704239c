/* Stand-in for Windows' shell32.dll, which does not exist off Windows: SHGetFileInfo gives a
   blank icon of the asked size for any path. Under Mono an icon handle is a libgdiplus bitmap. */

#define SHGFI_SMALLICON 0x1
#define PixelFormat32bppARGB 0x26200A

int GdipCreateBitmapFromScan0(int width, int height, int stride, int format, void *scan0, void **bitmap);
int GdipCreateHICONFromBitmap(void *bitmap, void **hicon);
int GdipDisposeImage(void *image);

/* info points at the SHFILEINFO structure, whose first field is hIcon. */
void *SHGetFileInfo(const char *path, unsigned int attributes, void **info, unsigned int size, unsigned int flags)
{
    int side = (flags & SHGFI_SMALLICON) ? 16 : 32;
    void *bitmap = 0;
    int status;

    if (GdipCreateBitmapFromScan0(side, side, 0, PixelFormat32bppARGB, 0, &bitmap) != 0)
        return 0;
    status = GdipCreateHICONFromBitmap(bitmap, info);
    GdipDisposeImage(bitmap);
    return status == 0 ? (void *)1 : 0;
}
