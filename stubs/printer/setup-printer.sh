#!/usr/bin/env bash
# The printer's stand-in: Debian's CUPS with the cups-pdf driver as the default printer "PDF",
# which prints each job as a PDF file into ~/PDF. Starts cupsd when it is not running.
set -euo pipefail
pgrep -x cupsd > /dev/null || cupsd
for i in $(seq 1 50); do lpstat -r > /dev/null 2>&1 && break; sleep 0.1; done
lpadmin -p PDF -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd -E 2> /dev/null
lpadmin -d PDF
