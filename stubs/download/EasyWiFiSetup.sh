#!/bin/sh
# Stand-in for the vendor's software update installer (not vendor code): the file that stubs/service.py
# serves at /download/EasyWiFiSetup.sh when the world file's [service] update_url points there.
# The program downloads it into the temp folder, then asks whether to install; run, it only says what
# an installer would do, so a run can see that the downloaded file arrived whole.
echo "Easy WiFi update: this stand-in installer would replace the program in $(dirname "$0") and restart it."
echo "Downloaded file: $0 ($(wc -c < "$0") bytes)"
exit 0
