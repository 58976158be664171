#!/usr/bin/env bash
# Stand-in for the Windows registry that the help configuration utility reads. It writes Mono's
# file-based registry into STATE_DIR/registry (point MONO_REGISTRY_PATH at it) with:
#   - two help-component subkeys whose default values name stubs/data/help1 and stubs/data/help2,
#   - a Help Library LocalStore, STATE_DIR/store, with the catalogs VS/100/en-US and de-DE,
#   - an AppRoot naming stubs/HelpLibrary, which holds the helpLibManager.exe stand-in.
# Usage: bash stubs/setup-registry.sh STATE_DIR
set -eu
state=${1:?usage: setup-registry.sh STATE_DIR}
mkdir -p "$state"
state=$(cd "$state" && pwd)
stubs=$(cd "$(dirname "$0")" && pwd)
reg="$state/registry/LocalMachine/software"

# Writes key folder $1 holding the string values named $2, $4, ... with the values $3, $5, ...
# (Mono keeps a key's values in <folder>/values.xml).
set_value() {
  mkdir -p "$1"
  local dir=$1
  shift
  { echo '<values>'; printf '<value name="%s"\ntype="string">%s</value>\n' "$@"; echo '</values>'; } > "$dir/values.xml"
}

help="$reg/wow6432node/national instruments/measurement studio/vs2010/dotnet/help"
set_value "$help/help1" "" "$stubs/data/help1"
set_value "$help/help2" "" "$stubs/data/help2"

mkdir -p "$state/store/catalogs/VS/100/en-US" "$state/store/catalogs/VS/100/de-DE"
# A 64-bit Windows keeps both Help Library values under WOW6432node.
set_value "$reg/wow6432node/microsoft/help/v1.0" LocalStore "$state/store" AppRoot "$stubs/HelpLibrary"
