/* Stand-in for the Cybetix signing device's vendor library CybetixFES.dll (device and library not available here):
   only the functions TORVITRA.Core's NativeMethods calls. Each one takes the device's success path from its own
   inputs: the device is the SIGNDEVICE the caller fills, its counters live in this process, a signature is made
   from the document's bytes, the device's serial number and the counters. Nothing is uploaded and no update runs. */
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <time.h>

#pragma pack(push, 1)
typedef struct { int16_t iType; uint16_t wPort; uint32_t dwIp; uint32_t s; uint8_t bConnData[54]; uint16_t wConnDataLen; void *bWorkspace; } SDCONN;
typedef struct { uint8_t bErrorCode; uint8_t bDevStatus; uint8_t bAppStatus; } SDSTAT;
typedef struct { uint16_t wLastClosure; uint32_t dwProgressiveCount; uint16_t wDailyCount; uint32_t dwBlockDataCount; uint16_t wDailyFree; } SDSUMMARY;
typedef struct { SDCONN Conn; char strSerialNo[12]; char strWorkDir[2048]; uint32_t dwSelectMark; SDSTAT Status; SDSUMMARY Summ; } SIGNDEVICE;
#pragma pack(pop)

#define LEN_DOCSIGN 77
#define DAILY_MAX 5000

static SDSUMMARY summ = { 0, 0, 0, 0, DAILY_MAX };
static char lastSign[LEN_DOCSIGN + 1];
static char lastSerial[13];
static int suppressErrors;

static void serialOf(const SIGNDEVICE *dev, char *out)
{
    memcpy(out, dev->strSerialNo, 12);
    out[12] = 0;
}

static void toDevice(SIGNDEVICE *dev)
{
    dev->Summ = summ;
    dev->Status.bErrorCode = 0;
    dev->Status.bDevStatus = 0;
    dev->Status.bAppStatus = 0;
}

/* FNV-1a over the bytes, continued from h */
static uint64_t fnv(uint64_t h, const unsigned char *p, size_t n)
{
    while (n--) { h ^= *p++; h *= 1099511628211ULL; }
    return h;
}

short FSL_SelectDevice(SIGNDEVICE *dev, const char *strBase)
{
    (void)strBase;
    if (dev->strSerialNo[0] == 0) return 1;
    dev->dwSelectMark = 1;
    toDevice(dev);
    return 0;
}

short FSL_ReleaseDevice(SIGNDEVICE *dev)
{
    dev->dwSelectMark = 0;
    return 0;
}

short FSL_PopupControl(SIGNDEVICE *dev)
{
    toDevice(dev);
    return 0;
}

short FSL_GetTime(SIGNDEVICE *dev, char *pbResult)
{
    time_t t = time(NULL);
    (void)dev;
    strftime(pbResult, 20, "%d/%m/%y %H:%M", localtime(&t));
    return 0;
}

short FSL_GetSerialNo(SIGNDEVICE *dev, char *serial)
{
    serialOf(dev, serial);
    return 0;
}

short FSL_GetStat(SIGNDEVICE *dev, char *pbResult)
{
    char sn[13];
    serialOf(dev, sn);
    snprintf(pbResult, 80, "%s %u %u %u %u %u %u", sn, summ.wLastClosure, summ.dwProgressiveCount, summ.wDailyCount,
             summ.dwBlockDataCount, summ.wDailyFree, 0u);
    toDevice(dev);
    return 0;
}

short FSL_SignDocumentE(SIGNDEVICE *dev, const char *strInfile, char *pbResult, short docTypeId, int isCopy,
                        short docProfileId, const char *sigFile)
{
    unsigned char buf[4096];
    uint64_t h[5] = { 14695981039346656037ULL, 1, 2, 3, 4 };
    size_t n, total = 0;
    char sn[13], when[11];
    time_t t;
    FILE *f;
    int i;
    (void)docTypeId; (void)isCopy; (void)docProfileId; (void)sigFile;

    if (strInfile == NULL || (f = fopen(strInfile, "rb")) == NULL) return -10; /* E File Is Invalid */
    for (i = 1; i < 5; i++) h[i] = fnv(h[0], (const unsigned char *)&i, sizeof i);
    while ((n = fread(buf, 1, sizeof buf, f)) > 0) {
        for (i = 0; i < 5; i++) h[i] = fnv(h[i], buf, n);
        total += n;
    }
    fclose(f);
    if (total == 0) return -10;
    if (summ.wDailyFree == 0) return -47;

    summ.dwProgressiveCount++;
    summ.wDailyCount++;
    summ.wDailyFree--;
    summ.dwBlockDataCount += (uint32_t)total;

    serialOf(dev, sn);
    t = time(NULL);
    strftime(when, sizeof when, "%y%m%d%H%M", localtime(&t));
    /* 40 hex of the document, a space, the daily count (4), the progressive count (10), date and time (10),
       the serial number (12): 77 characters */
    snprintf(lastSign, sizeof lastSign, "%08X%08X%08X%08X%08X %04u%010u%s%-12.12s",
             (unsigned)(h[0] >> 32), (unsigned)h[1], (unsigned)(h[2] >> 32), (unsigned)h[3], (unsigned)h[4],
             summ.wDailyCount % 10000u, summ.dwProgressiveCount, when, sn);
    memcpy(lastSerial, sn, sizeof lastSerial);
    memcpy(pbResult, lastSign, LEN_DOCSIGN + 1);
    toDevice(dev);
    return 0;
}

short FSL_SignDocument(SIGNDEVICE *dev, const char *strInfile, char *pbResult)
{
    return FSL_SignDocumentE(dev, strInfile, pbResult, 0, 0, 0, NULL);
}

/* The QR message of the last signed document: its serial number and signature. The caller reads the buffer;
   the returned string is none. */
void *FSL_GetQRMessage(char *result)
{
    if (lastSign[0] != 0) snprintf(result, 1024, "%s;%s", lastSerial, lastSign);
    return NULL;
}

static short closeDay(SIGNDEVICE *dev, int ignoreEmptyZ)
{
    if (summ.wDailyCount == 0 && !ignoreEmptyZ) return -47;
    summ.wLastClosure++;
    summ.wDailyCount = 0;
    summ.wDailyFree = DAILY_MAX;
    summ.dwBlockDataCount = 0;
    toDevice(dev);
    return 0;
}

short FSL_IssueZreport(SIGNDEVICE *dev, int ignoreEmptyZ) { return closeDay(dev, ignoreEmptyZ); }

short FSL_IssueZreportE(SIGNDEVICE *dev, const char *strExtraZDir) { (void)strExtraZDir; return closeDay(dev, 1); }

/* The upload of the day's files: nothing is sent from here. */
short RunEzPartialScript(const char *strDeviceSn, const char *devicePath, int hideWindow)
{
    (void)devicePath; (void)hideWindow;
    return (strDeviceSn != NULL && strDeviceSn[0] != 0) ? 0 : 1;
}

short FSL_Command(char *strBase, char *strCmd, char *strDevFile, char *strP1, char *strP2)
{
    (void)strBase; (void)strDevFile; (void)strP1; (void)strP2;
    return (strCmd != NULL) ? 0 : 1;
}

short FSL_SuppressErrors(int enable) { suppressErrors = enable; return 0; }

void VB_FSL_DisableCheckZFiles(short inn) { (void)inn; }
