# Shared by the host-program stand-ins in stubs/bin: appends "<program> <arguments>" to the file
# named by RO_HOST_LOG (default /tmp/ro-host-actions.log). Nothing acts on this machine.
ro_record() {
    printf '%s %s\n' "$1" "$2" >> "${RO_HOST_LOG:-/tmp/ro-host-actions.log}"
}
