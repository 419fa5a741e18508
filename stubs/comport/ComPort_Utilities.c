/*
 * Stand-in for ComPort_Utilities.dll, the Windows helper that lists the serial ports for the port
 * dialog (IR_ComPortForm). On Linux it lists the serial device nodes (ttyS*, ttyUSB*, ttyACM*) in
 * the folder named by COMPORT_DEVICES (default /dev), in name order, writing each name followed by
 * '$' into the 60-byte buffer while they fit, and returns how many it wrote.
 * Built into bin/libComPort_Utilities.so by build.sh; GALVEFEN.ComPort_IR_CS.dll.config maps the
 * DllImport's Windows path to it.
 */
#include <dirent.h>
#include <stdlib.h>
#include <string.h>

#define LIST_SIZE 60

static int is_serial(const struct dirent *entry)
{
    return strncmp(entry->d_name, "ttyS", 4) == 0 || strncmp(entry->d_name, "ttyUSB", 6) == 0 ||
           strncmp(entry->d_name, "ttyACM", 6) == 0;
}

int build_ComPort_list(int iNbrComPortsPresent, unsigned char *bComPortList)
{
    const char *folder = getenv("COMPORT_DEVICES");
    struct dirent **names;
    int count, written = 0, used = 0;

    count = scandir(folder && *folder ? folder : "/dev", &names, is_serial, alphasort);
    for (int i = 0; i < count; i++) {
        size_t len = strlen(names[i]->d_name);
        if (used + len + 1 <= LIST_SIZE && written == i) {
            memcpy(bComPortList + used, names[i]->d_name, len);
            bComPortList[used + len] = '$';
            used += len + 1;
            written++;
        }
        free(names[i]);
    }
    if (count > 0)
        free(names);
    return written;
}
