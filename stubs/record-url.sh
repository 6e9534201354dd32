#!/bin/sh
# Stand-in for a web browser: records each URL it is asked to open in $URL_LOG (default
# ./opened-urls.txt) and prints it. Point the SugarCRM plug-in's CustomBrowser setting at it.
echo "$1" >> "${URL_LOG:-opened-urls.txt}"
echo "Browser opens $1"
