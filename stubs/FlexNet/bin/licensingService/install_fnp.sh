#!/bin/sh
# Stand-in for install_fnp.sh, the FlexNet licensing-service installer of the FlexNet package.
# It installs nothing: it names the service it was asked to install.
echo "install_fnp.sh stand-in: FlexNet licensing service $1 not installed, nothing to install here"
