/*
 * Stand-in for RemoteAgent.dll, the library that asks the RMM agent on another machine
 * whether it is installed (built as libRemoteAgent.so for Mono's DllImport).
 * No agent on another machine can be reached here, so every host is answered as one
 * without the agent: InstallStatus "Not Installed", the other buffers left as they came.
 * The caller's buffers hold at least 255 characters for InstallStatus, so the short
 * answer never writes past a buffer's capacity.
 */
#include <string.h>

int CheckSetupInstalled(const char *ip, const char *user, const char *password, const char *hostName,
                        const char *reg32Path, const char *reg64Path, const char *regKey, int rrFlag,
                        char *installStatus, char *osType, char *osName, char *regId, char *version,
                        char *errMsg, unsigned short *errCode)
{
    (void)ip; (void)user; (void)password; (void)hostName; (void)reg32Path; (void)reg64Path;
    (void)regKey; (void)rrFlag; (void)osType; (void)osName; (void)regId; (void)version; (void)errMsg;
    strcpy(installStatus, "Not Installed");
    if (errCode)
        *errCode = 0;
    return 1;
}
