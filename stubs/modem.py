#!/usr/bin/env python3
# Stand-in for the CE831C1.03 radio modem and the WMRNET module on the serial line (not the device).
# It makes a pseudo-terminal, links it as COM<n> in the working directory (COM1 unless named as
# the first argument) and answers the commands that Device.cs sends, each line ending in "\r\n".
# Its node table is nodes.txt beside it. Each command taken is printed on stdout.
import os, pty, select, signal, sys, time, tty

SILENT_WAIT = 3                 # seconds a silent node keeps the modem waiting before "NO ANS"
MODULE_ADDR = "0000000000A1"    # the WMRNET module's address

nodes = []                      # [routing level, id, silent]
with open(os.path.join(os.path.dirname(os.path.abspath(__file__)), "nodes.txt")) as f:
    for line in f:
        p = line.split()
        if p and not p[0].startswith("#"):
            nodes.append((p[0], p[1], len(p) > 2))
kept = {"MRATE": "9600", "RATE": "115200", "IODELAY": "05", "WRFREQ": "869000", "WRNETID": "1234"}
building = False
tests = 0


def answer(cmd, args):
    """The lines to send at once, and the lines to send after SILENT_WAIT (or None)."""
    global nodes, building, tests
    if cmd in kept and len(args) == 1:
        kept[cmd] = args[0]
        return ["OK"], None
    if not args:
        if cmd == "DELNET":
            nodes = []
            return ["OK"], None
        if cmd in ("MTNET", "STOPMT"):
            building = cmd == "MTNET"
            return ["OK"], None
        if cmd == "STATUS":
            return ["OK NOMIC" if building else "OK STOP"], None
        if cmd in ("RDFREQ", "RDNETID"):
            return ["OK " + kept["WR" + cmd[2:]]], None
        if cmd == "RD":
            return ["PARA %s %s %s %s " % (kept["WRFREQ"], kept["WRNETID"], kept["RATE"], MODULE_ADDR)], None
    if cmd in ("RDNODE", "TST") and building:
        return ["ERR 2"], None
    if cmd == "RDNODE" and not args:
        return ["TOTAL %d" % len(nodes)], None
    ids = [n[1] for n in nodes]
    if len(args) == 2 and args[1].isdigit() and (args[0] in ids or (cmd == "RDNODE" and args[0] == "0")):
        n = int(args[1])
        if cmd == "RDNODE":
            start = 0 if args[0] == "0" else ids.index(args[0])
            return ["OK"] + ["%s %s" % node[:2] for node in nodes[start:start + n]] + ["F FFFFFFFFFFFF"], None
        if cmd == "TST" and 1 <= n <= 180:
            tests += 1
            ok = ["OK %02X" % (tests % 256)]
            if nodes[ids.index(args[0])][2]:
                return ok, ["NO ANS"]
            return ok + ["ANS " + " ".join("%02X" % i for i in range(n))], None
    if cmd == "TST" and len(args) == 2:
        return ["ERR 3"], None
    return ["ERR 1"], None


def main():
    link = sys.argv[1] if len(sys.argv) > 1 else "COM1"
    master, slave = pty.openpty()
    tty.setraw(slave)
    if os.path.lexists(link):
        os.remove(link)
    os.symlink(os.ttyname(slave), link)
    os.close(slave)  # the program opens the line; while it has it closed, reads fail
    signal.signal(signal.SIGTERM, lambda *a: sys.exit(0))
    send = lambda lines: os.write(master, "".join(l + "\r\n" for l in lines).encode("ascii"))
    buf, late, late_at = b"", None, 0
    print("ready", flush=True)
    try:
        while True:
            wait = max(0, late_at - time.time()) if late else None
            if not select.select([master], [], [], wait)[0]:
                send(late)
                late = None
                continue
            try:
                buf += os.read(master, 4096)
            except OSError:
                # The program has closed the port: what was still to come is lost, as on a line.
                buf, late = b"", None
                time.sleep(0.05)
                continue
            while b"\r\n" in buf:
                line, buf = buf.split(b"\r\n", 1)
                words = line.decode("ascii", "replace").split()
                print(" ".join(words), flush=True)
                now, late = answer(words[0] if words else "", words[1:])
                late_at = time.time() + SILENT_WAIT
                send(now)
    finally:
        os.remove(link)


if __name__ == "__main__":
    main()
