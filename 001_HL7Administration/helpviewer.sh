#!/bin/sh
# The help viewer for Mono's Help (MONO_HELP_VIEWER): Mono passes "file.chm::/topic.htm", or the
# file alone for the index; kchmviewer takes the page and the file as separate arguments.
case "$1" in
	*::*) exec kchmviewer -showPage "${1#*::}" "${1%%::*}" ;;
	*) exec kchmviewer "$1" ;;
esac
