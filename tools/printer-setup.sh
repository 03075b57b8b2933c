#!/bin/sh
# Makes the CUPS "PDF" queue (cups-pdf) the default printer, so the program's PrintDocument
# output arrives as PDF files in ~/PDF (see /etc/cups/cups-pdf.conf). Safe to run again.
set -e
if ! lpstat -r 2>/dev/null | grep -q "is running"; then
    cupsd
    for i in 1 2 3 4 5 6 7 8 9 10; do lpstat -r 2>/dev/null | grep -q "is running" && break; sleep 1; done
fi
if ! lpstat -p PDF >/dev/null 2>&1; then
    lpadmin -p PDF -E -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd
fi
lpoptions -d PDF >/dev/null
