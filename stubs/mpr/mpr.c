/* Stand-in for mpr.dll, Windows' network API, built as libmpr.so beside FenbeFen.exe (Mono finds
 * it there). It answers WNetGetUniversalName as Windows does where no network drive is mapped:
 * ERROR_BAD_DEVICE for a UNC path, ERROR_NOT_CONNECTED for any other. */
#define ERROR_BAD_DEVICE 1200
#define ERROR_NOT_CONNECTED 2250

int WNetGetUniversalName(const char *localPath, unsigned int infoLevel, void *buffer, unsigned int *bufferSize)
{
    if (localPath != 0 && localPath[0] == '\\' && localPath[1] == '\\')
        return ERROR_BAD_DEVICE;
    return ERROR_NOT_CONNECTED;
}
