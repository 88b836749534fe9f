#!/bin/sh
# Stand-in for the host's part (MonS3 starting the add-on): lays the sample installation out in a
# folder (given, or a new temporary one) and starts the built add-on from its subfolder with Mono.
#   stubs/start.sh window [folder]                      window mode, with the host's tagged values
#   stubs/start.sh unattended email|reminders [folder]  unattended run of the agenda DEMO
# The names are the ones StringTable gives the ids the program reads them by. Paths the program
# builds from a hidden format or separator are single names resolved against the current folder,
# so the add-on is started in its own folder and the host's INI is laid there as well.
set -e
ROOT=$(cd "$(dirname "$0")/.." && pwd)
BIN=$ROOT/bin/Debug/net48
SAMPLE=$ROOT/stubs/sample
MODE=$1
case "$MODE" in
	window) DEST=$2 ;;
	unattended)
		case "$2" in
			email) TYPE=S389134758 ;;
			reminders) TYPE=S389093689 ;;
			*) echo "usage: $0 window [folder] | unattended email|reminders [folder]" >&2; exit 2 ;;
		esac
		DEST=$3 ;;
	*) echo "usage: $0 window [folder] | unattended email|reminders [folder]" >&2; exit 2 ;;
esac
[ -f "$BIN/DebtorOverview.exe" ] || { echo "build first: dotnet build $ROOT/DebtorOverview.csproj" >&2; exit 2; }
[ -n "$DEST" ] || DEST=$(mktemp -d)
mkdir -p "$DEST"
DEST=$(cd "$DEST" && pwd)
ADDON=$DEST/program/DebtorOverview
if [ ! -d "$DEST/program" ]; then
	mkdir -p "$ADDON"
	cp -R "$SAMPLE/data" "$DEST/data"
	sed "s|@DATA@|$DEST/data|" "$SAMPLE/program/S389111203" > "$DEST/program/S389111203"
	cp "$DEST/program/S389111203" "$SAMPLE/addon/"* "$ADDON/"
fi
cp -R "$BIN/." "$ADDON/"
cp "$ADDON/MonS3API.dll" "$ADDON/S389110193"
cp "$ADDON/SchedulerHelper.exe" "$ADDON/S389066146"
cd "$ADDON"
echo "installation: $DEST" >&2
if [ "$MODE" = window ]; then
	# Each value is tagged as TryGetCommandLineValue reads it: start marker, two characters, value,
	# end marker.
	tag() { printf 'S389066608__%sS389066588' "$1"; }
	exec mono DebtorOverview.exe S389111218 "$(tag "$DEST/data/DEMO/$(date +%y)")" "$(tag novak)" \
		"$(tag novak)" "$(tag "$DEST/program")" "$(tag 21)"
fi
exec mono DebtorOverview.exe S389110323DEMO "S389110404$TYPE"
